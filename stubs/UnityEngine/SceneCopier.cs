// Stand-in for the Unity engine's serializer as Instantiate uses it: every component of the copy is
// a new instance (so field initializers run), then the public and [SerializeField] fields of
// serializable types are copied, and references into the copied hierarchy point at the copies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class SceneCopier
    {
        internal static Object Copy(Object original)
        {
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            Component component = original as Component;
            GameObject root = component != null ? component.gameObject : original as GameObject;

            if (root == null)
            {
                Object clone = (Object)Activator.CreateInstance(original.GetType());
                CopyFields(original, clone, copies);
                clone.name = original.name + "(Clone)";
                return clone;
            }

            GameObject rootCopy = CopyObjects(root, null, copies);
            rootCopy.name = root.name + "(Clone)";

            foreach (KeyValuePair<Object, Object> pair in copies)
                CopyFields(pair.Key, pair.Value, copies);

            foreach (KeyValuePair<Object, Object> pair in copies)
            {
                // Awake runs on every copied component, including those on inactive objects, which
                // Unity would not wake until they are activated.
                if (pair.Value is Component)
                    PlayerLoop.CallMagic(pair.Value, "Awake");
            }

            return copies[original];
        }

        private static GameObject CopyObjects(GameObject original, Transform parent, Dictionary<Object, Object> copies)
        {
            GameObject copy = new GameObject(original.name);
            copy.SetActive(original.activeSelf);
            copies[original] = copy;

            foreach (Component component in original.components)
            {
                Component componentCopy = (Component)Activator.CreateInstance(component.GetType());
                copy.Attach(componentCopy);
                copies[component] = componentCopy;
            }

            copy.transform.SetParent(parent, false);

            foreach (Transform child in original.transform.children)
                CopyObjects(child.gameObject, copy.transform, copies);

            return copy;
        }

        private static void CopyFields(object source, object target, Dictionary<Object, Object> copies)
        {
            for (Type type = source.GetType(); type != null && type != typeof(Object); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool serialized = field.IsPublic || field.IsDefined(typeof(SerializeField), false);

                    if (serialized && !field.IsInitOnly && IsSerializable(field.FieldType))
                        field.SetValue(target, CopyValue(field.GetValue(source), copies));
                }
            }
        }

        private static bool IsSerializable(Type type)
        {
            if (type.IsArray)
                return type.GetArrayRank() == 1 && IsSerializable(type.GetElementType());

            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
                return IsSerializable(type.GetGenericArguments()[0]);

            return type.IsPrimitive || type.IsEnum || type == typeof(string) || typeof(Object).IsAssignableFrom(type) ||
                   (type.IsDefined(typeof(SerializableAttribute), false) && type.Assembly != typeof(object).Assembly);
        }

        private static object CopyValue(object value, Dictionary<Object, Object> copies)
        {
            // A null field stays null here, while Unity's serializer fills a null field of a
            // serializable class with a new instance.
            if (value == null || value is string || value.GetType().IsPrimitive || value.GetType().IsEnum)
                return value;

            Object reference = value as Object;
            if (!ReferenceEquals(reference, null))
            {
                Object copy;
                return copies.TryGetValue(reference, out copy) ? copy : reference;
            }

            Array array = value as Array;
            if (array != null)
            {
                Array arrayCopy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int index = 0; index < array.Length; index++)
                    arrayCopy.SetValue(CopyValue(array.GetValue(index), copies), index);
                return arrayCopy;
            }

            IList list = value as IList;
            if (list != null)
            {
                IList listCopy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list)
                    listCopy.Add(CopyValue(item, copies));
                return listCopy;
            }

            object nested = Activator.CreateInstance(value.GetType(), true);
            CopyFields(value, nested, copies);
            return nested;
        }
    }
}
