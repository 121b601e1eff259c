/*
 * On Start, loads the prefab at resourcePath from Resources, instantiates it and parents the copy
 * here.
 */
using UnityEngine;

public class InstantiateResource : MonoBehaviour {

	public string resourcePath;

	// Use this for initialization
	void Start () {
		GameObject instance = Instantiate(Resources.Load(resourcePath) as GameObject);
		instance.transform.SetParent(this.transform);
	}
}
