/*
 * Two components that register each assigned ScriptableObject with the injector in Start, one
 * under its concrete runtime type and the other under a string key.
 */
using UnityEngine;

public class SetScriptableObjects : MonoBehaviour 
{
	public ScriptableObject[] objectsToSet;

	void Start () 
	{
		foreach (ScriptableObject item in objectsToSet) 
		{
			StationInjector.the.SetObject (item.GetType (), item);
		}
	}
}

public class SetScriptableObjectsByKey : MonoBehaviour
{
	public KeyedScriptableObject[] objectsToSet;

	void Start()
	{
		foreach(KeyedScriptableObject item in objectsToSet)
		{
			StationInjector.the.SetObjectByKey(item.key, item.scriptableObject);
		}
	}
}
