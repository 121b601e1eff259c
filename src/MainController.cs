using UnityEngine;

/// <summary>
/// Runs the game: it tells when a wave starts.
/// </summary>
public class MainController : MonoBehaviour
{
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
