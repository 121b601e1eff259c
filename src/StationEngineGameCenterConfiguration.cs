/*
 * Inspector settings for Game Center: a debug flag, an enable switch, and lists of leaderboard and
 * achievement IDs.
 */
using System.Collections.Generic;
using UnityEngine;

public class StationEngineGameCenterConfiguration : MonoBehaviour
{
    public bool debugGameCenter = false;

    [Header("GAME CENTER")]
    public bool enableGameCenter = true;
    public List<string> leaderboardID = new List<string>();
    public List<string> achievementsID = new List<string>();
}
