/*
 * Commands that log fixed text or raise the stored gem count.
 */
using UnityEngine;

public class DebugLogTextCommand : AbstractCommanderHolder
{
    public override void Init() { }

    public void CMD_DebugLog()
    {
        Debug.Log("TEEEST");
    }

    public void CMD_DebugLog2()
    {
        Debug.Log("TEEEST DDDDOOOSSS");
    }

    public void CMD_Add100Gems()
    {
        // GetInt returns 0 when the key is unset, so the first run stores 100; a stored 250
        // becomes 350.
        PlayerPrefs.SetInt("playerGems", PlayerPrefs.GetInt("playerGems") + 100);
        Debug.Log(PlayerPrefs.GetInt("playerGems"));
    }
}
