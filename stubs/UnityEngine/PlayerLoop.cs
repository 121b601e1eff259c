// Stand-in for the Unity engine's player loop: the host's hook to run frames (Time, Start once,
// Update, LateUpdate, as Unity orders them) and to clear the scene. Magic methods are found by name,
// private or public, and an exception in one is logged and the frame goes on, as in Unity.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        private static readonly Dictionary<string, MethodInfo> magicMethods = new Dictionary<string, MethodInfo>();

        /// <summary>
        /// Stand-in hook: advances Time by deltaTime and runs one frame over the active objects.
        /// </summary>
        public static void RunFrame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.unscaledDeltaTime = deltaTime;
            Time.time += deltaTime;
            Input.BeginFrame();

            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject gameObject in GameObject.scene.ToArray())
            {
                if (gameObject.activeInHierarchy)
                {
                    foreach (Component component in gameObject.components)
                    {
                        if (component is MonoBehaviour)
                            behaviours.Add((MonoBehaviour)component);
                    }
                }
            }

            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (!behaviour.started && !behaviour.destroyed)
                {
                    behaviour.started = true;
                    CallMagic(behaviour, "Start");
                }
            }

            foreach (string method in new string[] { "Update", "LateUpdate" })
            {
                foreach (MonoBehaviour behaviour in behaviours)
                {
                    if (!behaviour.destroyed && behaviour.gameObject.activeInHierarchy)
                        CallMagic(behaviour, method);
                }
            }
        }

        /// <summary>
        /// Stand-in hook: forgets every object of the scene, the registered assets, Time and the
        /// pressed keys, as a new run of the program would start.
        /// </summary>
        public static void ClearScene()
        {
            GameObject.scene.Clear();
            Resources.assets.Clear();
            Time.time = 0;
            Time.deltaTime = 0;
            Time.unscaledDeltaTime = 0;
            Input.BeginFrame();
        }

        internal static void CallMagic(object target, string name)
        {
            Type type = target.GetType();
            string key = type.FullName + "." + name;
            MethodInfo method;

            if (!magicMethods.TryGetValue(key, out method))
            {
                for (Type current = type; current != null && method == null; current = current.BaseType)
                    method = current.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                magicMethods[key] = method;
            }

            if (method == null)
                return;

            try
            {
                method.Invoke(target, null);
            }
            catch (TargetInvocationException exception)
            {
                Debug.LogError(exception.InnerException);
            }
        }
    }
}
