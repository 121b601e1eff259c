// Stand-in for the Unity engine's object model (UnityEngine.Object, ScriptableObject, Component,
// MonoBehaviour, GameObject, Transform, RectTransform): just the members the game's scripts call,
// with Unity's life cycle (see PlayerLoop.cs) and its "destroyed objects compare equal to null".
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public string name { get; set; } = string.Empty;

        public static Object Instantiate(Object original)
        {
            return SceneCopier.Copy(original);
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)SceneCopier.Copy(original);
        }

        /// <summary>
        /// Calls OnDestroy and takes the object (a GameObject with its children, or a component)
        /// out of the scene at once.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj == null)
                return;

            GameObject gameObject = obj as GameObject;
            if (gameObject != null)
            {
                // Unity waits until the end of the current frame to destroy an object, but this
                // stub calls OnDestroy and marks the object destroyed during the call, so code
                // after Destroy in the same method already sees it equal to null.
                gameObject.DestroyHierarchy();
                return;
            }

            Component component = obj as Component;
            if (component != null)
                component.gameObject.RemoveComponent(component);

            PlayerLoop.CallMagic(obj, "OnDestroy");
            obj.destroyed = true;
        }

        public static bool operator ==(Object x, Object y)
        {
            bool xIsNull = ReferenceEquals(x, null) || x.destroyed;
            bool yIsNull = ReferenceEquals(y, null) || y.destroyed;

            if (xIsNull || yIsNull)
                return xIsNull && yIsNull;

            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !(x == y);
        }

    }

    public class ScriptableObject : Object
    {
        public static ScriptableObject CreateInstance(Type type)
        {
            ScriptableObject instance = (ScriptableObject)Activator.CreateInstance(type);
            PlayerLoop.CallMagic(instance, "Awake");
            return instance;
        }

        public static T CreateInstance<T>() where T : ScriptableObject
        {
            return (T)CreateInstance(typeof(T));
        }
    }

    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject
        {
            get { return owner; }
        }

        public Transform transform
        {
            get { return owner.transform; }
        }

        public T GetComponent<T>()
        {
            return owner.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
    }

    public class Transform : Component
    {
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get { return parentTransform; }
        }

        public void SetParent(Transform parent)
        {
            SetParent(parent, true);
        }

        /// <summary>
        /// There is no layout here, so worldPositionStays changes nothing but the hierarchy.
        /// </summary>
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (!ReferenceEquals(parentTransform, null))
                parentTransform.children.Remove(this);

            parentTransform = parent;

            if (!ReferenceEquals(parent, null))
                parent.children.Add(this);
        }
    }

    public class RectTransform : Transform
    {
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();

        internal readonly List<Component> components = new List<Component>();
        private bool _activeSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            Attach(new Transform());
            scene.Add(this);
        }

        public Transform transform
        {
            get { return (Transform)components[0]; }
        }

        public bool activeSelf
        {
            get { return _activeSelf; }
        }

        internal bool activeInHierarchy
        {
            get
            {
                Transform parent = transform.parent;
                return _activeSelf && (ReferenceEquals(parent, null) || parent.gameObject.activeInHierarchy);
            }
        }

        public void SetActive(bool value)
        {
            // Only the flag changes: Unity would call OnEnable or OnDisable here, but no such
            // callback runs in this stub.
            _activeSelf = value;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>
        /// Adds the components named by [RequireComponent] first, as Unity does, then calls Awake.
        /// A Transform type replaces the object's transform.
        /// </summary>
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(required.type) == null)
                    AddComponent(required.type);
            }

            Component component = (Component)Activator.CreateInstance(type);
            Attach(component);
            // Awake runs here even when the object is inactive, while Unity holds Awake back until
            // the object becomes active.
            PlayerLoop.CallMagic(component, "Awake");
            return component;
        }

        internal void Attach(Component component)
        {
            component.owner = this;

            Transform newTransform = component as Transform;
            if (newTransform != null && components.Count > 0)
            {
                Transform old = transform;
                newTransform.SetParent(old.parent);
                old.SetParent(null);
                foreach (Transform child in old.children.ToArray())
                    child.SetParent(newTransform);
                components[0] = newTransform;
                return;
            }

            components.Add(component);
        }

        internal void RemoveComponent(Component component)
        {
            components.Remove(component);
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        internal Component GetComponent(Type type)
        {
            foreach (Component component in components)
            {
                if (type.IsInstanceOfType(component) && !component.destroyed)
                    return component;
            }

            return null;
        }

        /// <summary>
        /// Finds an active object of the scene by name.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject gameObject in scene)
            {
                if (gameObject.name == name && gameObject.activeInHierarchy)
                    return gameObject;
            }

            return null;
        }

        internal void DestroyHierarchy()
        {
            foreach (Transform child in transform.children.ToArray())
                child.gameObject.DestroyHierarchy();

            foreach (Component component in components.ToArray())
            {
                PlayerLoop.CallMagic(component, "OnDestroy");
                component.destroyed = true;
            }

            transform.SetParent(null);
            scene.Remove(this);
            destroyed = true;
        }
    }
}
