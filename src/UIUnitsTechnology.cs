using UnityEngine;

/// <summary>
/// The unit technology screen: it tells when a unit card is upgraded, and closeAvailable says
/// whether the screen may be closed.
/// </summary>
public class UIUnitsTechnology : MonoBehaviour
{
    public bool closeAvailable = true;

    public StationTypedSignal<UnitUpgrade> onUnitUpgrade = new StationTypedSignal<UnitUpgrade>();

    void Awake()
    {
        StationInjector.the.SetObject<UIUnitsTechnology>(this);
    }

    void OnDestroy()
    {
        StationInjector.the.RemoveObject<UIUnitsTechnology>();
    }
}
