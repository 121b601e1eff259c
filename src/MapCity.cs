using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A city of the world map, with the label shown on it.
/// </summary>
public class MapCity : MonoBehaviour
{
    public bool isVisible = true;
    public Text labelText;

    public int cityIndex;

    public int CityIndex
    {
        get { return cityIndex; }
    }
}
