// Stand-in for UnityEngine.UI: the Text, Image, Button and Toggle components the game's scripts
// use, holding their values; nothing is drawn.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
    }

    /// <summary>
    /// A click is onClick.Invoke().
    /// </summary>
    public class Button : MonoBehaviour
    {
        public UnityEvent onClick = new UnityEvent();
    }

    public class Toggle : MonoBehaviour
    {
        public bool isOn = true;
    }
}
