/*
 * Inspector settings for Google Play Games: a debug flag, switches for the service and silent
 * login, leaderboard and achievement ID lists, and cloud saving.
 */
using System.Collections.Generic;
using UnityEngine;

public class StationEngineGPGConfiguration : MonoBehaviour
{
    public bool debugGooglePlayGames = false;

    [Header("GOOGLE PLAY GAMES")]
    public bool enableGooglePlayGames = true;
    public bool googlePlayGamesSilentLogIn = true;
    public List<string> leaderboardID = new List<string>();
    public List<string> achievementsID = new List<string>();
    public bool enableCloudSaving = true;

}
