using UnityEngine;

/// <summary>
/// Handles the player's units and upgrades: it tells when a player unit spawns.
/// </summary>
public class UpgradesController : MonoBehaviour
{
    public StationSignal onPlayerUnitSpawn = new StationSignal();

    void Awake()
    {
        StationInjector.the.SetObject<UpgradesController>(this);
    }

    void OnDestroy()
    {
        StationInjector.the.RemoveObject<UpgradesController>();
    }
}
