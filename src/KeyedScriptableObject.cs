using System;
using UnityEngine;

/// <summary>
/// A scriptable object that SetScriptableObjectsByKey sets in the injector under its key.
/// </summary>
[Serializable]
public class KeyedScriptableObject
{
    public string key;
    public ScriptableObject scriptableObject;
}
