// Stand-in for the Unity engine's core utilities that the game's scripts call: Debug (the
// console), Mathf, Time (advanced by PlayerLoop.RunFrame), Random, Input (with a key-press hook),
// Vector3, TextAsset and the script attributes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    [Serializable]
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public override string ToString()
        {
            return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z);
        }
    }

    public class TextAsset : Object
    {
        private readonly string _text;

        public TextAsset(string text)
        {
            _text = text;
        }

        public string text
        {
            get { return _text; }
        }
    }

    public static class Debug
    {
        /// <summary>
        /// Writes to standard output, and LogError writes to standard error, where Unity writes to
        /// its own console and log file.
        /// </summary>
        public static void Log(object message)
        {
            Console.WriteLine(message == null ? "Null" : message.ToString());
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine(message == null ? "Null" : message.ToString());
        }
    }

    public static class Mathf
    {
        public static int Max(int a, int b)
        {
            return Math.Max(a, b);
        }

        public static float Max(float a, float b)
        {
            return Math.Max(a, b);
        }

        public static float Max(params float[] values)
        {
            float max = values.Length > 0 ? values[0] : 0;
            foreach (float value in values)
                max = Math.Max(max, value);
            return max;
        }

        public static int Clamp(int value, int min, int max)
        {
            return value < min ? min : (value > max ? max : value);
        }

        public static float Clamp(float value, float min, float max)
        {
            return value < min ? min : (value > max ? max : value);
        }

        public static float Sin(float f)
        {
            return (float)Math.Sin(f);
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
    }

    public static class Random
    {
        private static System.Random generator = new System.Random();

        public static void InitState(int seed)
        {
            generator = new System.Random(seed);
        }

        /// <summary>
        /// The maximum is exclusive for ints.
        /// </summary>
        public static int Range(int minInclusive, int maxExclusive)
        {
            return minInclusive >= maxExclusive ? minInclusive : generator.Next(minInclusive, maxExclusive);
        }

        /// <summary>
        /// The maximum is inclusive for floats.
        /// </summary>
        public static float Range(float minInclusive, float maxInclusive)
        {
            // Unity can return maxInclusive, but here NextDouble stays below 1, so the result
            // stays below maxInclusive unless both bounds are equal.
            return minInclusive + (float)generator.NextDouble() * (maxInclusive - minInclusive);
        }
    }

    public enum KeyCode
    {
        Escape = 27
    }

    public static class Input
    {
        private static HashSet<KeyCode> pressedNextFrame = new HashSet<KeyCode>();
        private static HashSet<KeyCode> pressedThisFrame = new HashSet<KeyCode>();

        /// <summary>
        /// Stand-in hook: the key reads as pressed down during the next frame.
        /// </summary>
        public static void PressKey(KeyCode key)
        {
            pressedNextFrame.Add(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return pressedThisFrame.Contains(key);
        }

        internal static void BeginFrame()
        {
            pressedThisFrame = pressedNextFrame;
            pressedNextFrame = new HashSet<KeyCode>();
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CreateAssetMenuAttribute : Attribute
    {
        public string fileName { get; set; }
        public string menuName { get; set; }
        public int order { get; set; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HeaderAttribute : Attribute
    {
        public readonly string header;

        public HeaderAttribute(string header)
        {
            this.header = header;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public readonly Type type;

        public RequireComponent(Type type)
        {
            this.type = type;
        }
    }
}
