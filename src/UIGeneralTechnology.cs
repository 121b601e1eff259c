using UnityEngine;

/// <summary>
/// The general technology window: it tells when a power is upgraded, and lockWindow keeps it from
/// closing.
/// </summary>
public class UIGeneralTechnology : MonoBehaviour
{
    public bool lockWindow = false;

    public StationTypedSignal<PowerUpgrade> onPowerUpgrade = new StationTypedSignal<PowerUpgrade>();
}
