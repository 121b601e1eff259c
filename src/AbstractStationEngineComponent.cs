using UnityEngine;

/// <summary>
/// Base of the station engine's components: a change of status is dispatched on onStatusChange.
/// </summary>
public abstract class AbstractStationEngineComponent : MonoBehaviour
{
    public bool debugEnabled = false;

    public StationTypedSignal<StationEngine.ComponentStatus> onStatusChange = new StationTypedSignal<StationEngine.ComponentStatus>();

    StationEngine.ComponentStatus _status;

    public StationEngine.ComponentStatus status
    {
        get { return _status; }
        set
        {
            if (_status != value)
            {
                _status = value;
                onStatusChange.Dispatch(value);
            }
        }
    }
}
