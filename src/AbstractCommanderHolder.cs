using UnityEngine;
using UnityEngine.Events;


/// <summary>
/// An abstract class with all base logic for any CommanderHolder.
/// </summary>
public abstract class AbstractCommanderHolder : ScriptableObject
{
    /// <summary>
    /// The name of the tab in the main commander window.
    /// </summary>
    public string tabName = "AbstractCommandHolder";

    /// <summary>
    /// A abstract initialization function.
    /// </summary>
    public abstract void Init();
}
