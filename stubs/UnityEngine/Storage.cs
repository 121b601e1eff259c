// Stand-in for the Unity engine's storage and loading: PlayerPrefs (kept in a JSON file),
// JsonUtility (handed on to Newtonsoft.Json), Resources (text files in a Resources folder beside the
// program, and assets the host registers) and AndroidJavaClass (no Java VM here: calls are logged).
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
    /// <summary>
    /// Values live in PlayerPrefs.json in the working folder, or in the file named by the
    /// environment variable PLAYERPREFS_FILE; read on first use, written on each change.
    /// </summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, int> values;
        private static string path;

        public static int GetInt(string key, int defaultValue = 0)
        {
            int value;
            return Values.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            File.WriteAllText(path, JsonConvert.SerializeObject(values, Formatting.Indented));
        }

        public static void DeleteAll()
        {
            Values.Clear();
            File.WriteAllText(path, "{}");
        }

        private static Dictionary<string, int> Values
        {
            get
            {
                if (values == null)
                {
                    path = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.json";
                    values = File.Exists(path) ? JsonConvert.DeserializeObject<Dictionary<string, int>>(File.ReadAllText(path)) : new Dictionary<string, int>();
                }

                return values;
            }
        }
    }

    public static class JsonUtility
    {
        private static readonly JsonSerializerSettings settings = new JsonSerializerSettings
        {
            ObjectCreationHandling = ObjectCreationHandling.Replace
        };

        /// <summary>
        /// Fields missing from the text keep the values the type gives them on construction.
        /// </summary>
        public static T FromJson<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json, settings);
        }
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        /// <summary>
        /// Stand-in hook: registers an asset (a prefab, sprite or clip, which are not written here)
        /// under a Resources path. A GameObject leaves the scene, as a prefab is no part of it.
        /// </summary>
        public static void Add(string path, Object asset)
        {
            GameObject prefab = asset as GameObject;
            if (prefab != null)
                RemoveFromScene(prefab);

            assets[path] = asset;
        }

        public static Object Load(string path)
        {
            Object asset;
            if (assets.TryGetValue(path, out asset))
                return asset;

            foreach (string extension in new string[] { ".json", ".txt" })
            {
                string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + extension);
                if (File.Exists(file))
                    return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
            }

            return null;
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path) as T;
        }

        private static void RemoveFromScene(GameObject gameObject)
        {
            GameObject.scene.Remove(gameObject);
            foreach (Transform child in gameObject.transform.children)
                RemoveFromScene(child.gameObject);
        }
    }

    public class AndroidJavaClass
    {
        private readonly string className;

        public AndroidJavaClass(string className)
        {
            this.className = className;
        }

        /// <summary>
        /// Logs the call and returns default(T), since there is no Java class to answer.
        /// </summary>
        public T CallStatic<T>(string methodName, params object[] args)
        {
            Debug.Log("[AndroidJavaClass] " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
            return default(T);
        }
    }
}
