// Stand-in for the Unity engine's built-in components that the game's scripts use: Canvas,
// SpriteRenderer with its Material, Sprite, AudioClip and AudioSource. Nothing is drawn and there
// is no sound device, so a played clip is logged.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Canvas : Behaviour
    {
        public int sortingOrder;
    }

    public class Material : Object
    {
        private readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public Material()
        {
        }

        public Material(Material source)
        {
            name = source.name;
            floats = new Dictionary<string, float>(source.floats);
        }

        public void SetFloat(string name, float value)
        {
            floats[name] = value;
        }

        public float GetFloat(string name)
        {
            float value;
            return floats.TryGetValue(name, out value) ? value : 0;
        }
    }

    public class SpriteRenderer : Component
    {
        public Material sharedMaterial;
        private Material ownMaterial;

        /// <summary>
        /// The first read gives this renderer its own copy of the shared material.
        /// </summary>
        public Material material
        {
            get
            {
                if (ownMaterial == null)
                    ownMaterial = sharedMaterial = new Material(sharedMaterial) { name = sharedMaterial.name + " (Instance)" };
                return ownMaterial;
            }
        }
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            Debug.Log("[AudioSource] " + gameObject.name + " plays " + clip.name + " at volume " + volumeScale);
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
        {
            Debug.Log("[AudioSource] plays " + clip.name + " at " + position + " at volume " + volume);
        }
    }
}
