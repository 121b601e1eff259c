using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The framework's dependency injector: objects are set under their type or under a key, and found
/// by it. A delegated injection runs its callback at once when the object is there, else once, when
/// it is set.
/// </summary>
public class StationInjector
{
    public static StationInjector the = new StationInjector();

    Dictionary<Type, object> objects = new Dictionary<Type, object>();
    Dictionary<string, object> objectsByKey = new Dictionary<string, object>();
    Dictionary<Type, List<Action<object>>> delegates = new Dictionary<Type, List<Action<object>>>();
    Dictionary<string, List<Action<object>>> delegatesByKey = new Dictionary<string, List<Action<object>>>();

    public void SetObject<T>(T instance)
    {
        SetObject(typeof(T), instance);
    }

    /// <summary>
    /// Replaces what the type held, then runs the callbacks waiting for it.
    /// </summary>
    public void SetObject(Type type, object instance)
    {
        objects[type] = instance;
        RunDelegates(delegates, type, instance);
    }

    public void SetObjectByKey(string key, object instance)
    {
        objectsByKey[key] = instance;
        RunDelegates(delegatesByKey, key, instance);
    }

    /// <summary>
    /// default(T) when nothing is set under the type.
    /// </summary>
    public T InjectInstance<T>()
    {
        object instance;
        return objects.TryGetValue(typeof(T), out instance) ? (T)instance : default(T);
    }

    public T InjectInstanceByKey<T>(string key)
    {
        object instance;
        return objectsByKey.TryGetValue(key, out instance) ? (T)instance : default(T);
    }

    public void TryOrDelegateInjection<T>(Action<object> callback)
    {
        TryOrDelegate(objects, delegates, typeof(T), callback);
    }

    public void TryOrDelegateInjectionByKey(string key, Action<object> callback)
    {
        TryOrDelegate(objectsByKey, delegatesByKey, key, callback);
    }

    public bool HasInstance<T>()
    {
        return objects.ContainsKey(typeof(T));
    }

    /// <summary>
    /// Forgets what is set under the type; with destroyObject a Unity object is destroyed too.
    /// </summary>
    public void RemoveObject<T>(bool destroyObject = false)
    {
        object instance;
        if (objects.TryGetValue(typeof(T), out instance))
        {
            objects.Remove(typeof(T));

            if (destroyObject && instance is UnityEngine.Object)
                UnityEngine.Object.Destroy((UnityEngine.Object)instance);
        }
    }

    void TryOrDelegate<TKey>(Dictionary<TKey, object> set, Dictionary<TKey, List<Action<object>>> waiting, TKey key, Action<object> callback)
    {
        object instance;
        if (set.TryGetValue(key, out instance))
        {
            callback(instance);
            return;
        }

        if (!waiting.ContainsKey(key))
            waiting[key] = new List<Action<object>>();
        waiting[key].Add(callback);
    }

    void RunDelegates<TKey>(Dictionary<TKey, List<Action<object>>> waiting, TKey key, object instance)
    {
        List<Action<object>> callbacks;
        if (waiting.TryGetValue(key, out callbacks))
        {
            waiting.Remove(key);
            foreach (Action<object> callback in callbacks)
                callback(instance);
        }
    }
}
