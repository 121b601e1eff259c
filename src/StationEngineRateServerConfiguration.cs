/*
 * Inspector settings for the rate server: a debug flag, an enable switch and the server URL.
 */
using UnityEngine;

public class StationEngineRateServerConfiguration : MonoBehaviour
{
    public bool debugRateServerRetriever = false;

    [Header("RATE SERVER")]
    public bool enableRateServerRetriever = true;
    public string rateServer = "http://www.rates.example/apps/ow.aspx?uid=36";
}
