using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The scene's events by type: raising an event calls the listeners of its type.
/// </summary>
public class Events : MonoBehaviour
{
    public static Events instance;

    Dictionary<Type, Delegate> listeners = new Dictionary<Type, Delegate>();

    void Awake()
    {
        instance = this;
    }

    public void AddListener<T>(Action<T> listener)
    {
        listeners.TryGetValue(typeof(T), out Delegate current);
        listeners[typeof(T)] = Delegate.Combine(current, listener);
    }

    public void RemoveListener<T>(Action<T> listener)
    {
        listeners.TryGetValue(typeof(T), out Delegate current);
        listeners[typeof(T)] = Delegate.Remove(current, listener);
    }

    public void Raise<T>(T arg)
    {
        listeners.TryGetValue(typeof(T), out Delegate current);
        (current as Action<T>)?.Invoke(arg);
    }
}

/// <summary> The store has completed the purchase of the product called name </summary>
public class EventBuyItem
{
    public string name;
}

/// <summary> The language has changed </summary>
public class EventSetLang
{
}
