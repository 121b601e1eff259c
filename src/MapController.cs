using UnityEngine;

/// <summary>
/// The world map and its cities.
/// </summary>
public class MapController : MonoBehaviour
{
    public MapCity[] citiesArray;
}
