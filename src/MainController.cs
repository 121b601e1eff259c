using UnityEngine;

/// <summary>
/// Runs the game: it tells when a wave starts and which world screen is shown.
/// </summary>
public class MainController : MonoBehaviour
{
    public static WorldScreen worldScreen = WorldScreen.Defence;

    public StationSignal onWaveStart = new StationSignal();

    void Awake()
    {
        StationInjector.the.SetObject<MainController>(this);
    }

    void OnDestroy()
    {
        StationInjector.the.RemoveObject<MainController>();
    }
}
