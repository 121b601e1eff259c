using UnityEngine;

/// <summary>
/// Holds the battle interface's panels.
/// </summary>
public class UIController : MonoBehaviour
{
    public GameObject unitSpawnPanel;

    void Awake()
    {
        StationInjector.the.SetObject<UIController>(this);
    }

    void OnDestroy()
    {
        StationInjector.the.RemoveObject<UIController>();
    }
}
