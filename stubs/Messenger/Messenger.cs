// Stand-in for the Messenger event-dispatch script (CSharpMessenger): listeners registered per event name; Broadcast calls those of the same signature.
using System;
using System.Collections.Generic;

public static class Messenger
{
    static readonly Dictionary<string, Delegate> s_eventTable = new Dictionary<string, Delegate>();

    public static void AddListener(string eventType, Action handler)
    {
        Add(eventType, handler);
    }

    public static void AddListener<T>(string eventType, Action<T> handler)
    {
        Add(eventType, handler);
    }

    public static void AddListener<T, U>(string eventType, Action<T, U> handler)
    {
        Add(eventType, handler);
    }

    public static void RemoveListener(string eventType, Action handler)
    {
        Remove(eventType, handler);
    }

    public static void RemoveListener<T>(string eventType, Action<T> handler)
    {
        Remove(eventType, handler);
    }

    public static void RemoveListener<T, U>(string eventType, Action<T, U> handler)
    {
        Remove(eventType, handler);
    }

    public static void Broadcast(string eventType)
    {
        // When the listeners for the name have another signature, nothing is called and no error
        // is raised here; the Messenger script throws a broadcast signature exception instead.
        Action callback = Get(eventType) as Action;
        if (callback != null)
        {
            callback();
        }
    }

    public static void Broadcast<T>(string eventType, T arg1)
    {
        Action<T> callback = Get(eventType) as Action<T>;
        if (callback != null)
        {
            callback(arg1);
        }
    }

    public static void Broadcast<T, U>(string eventType, T arg1, U arg2)
    {
        Action<T, U> callback = Get(eventType) as Action<T, U>;
        if (callback != null)
        {
            callback(arg1, arg2);
        }
    }

    static void Add(string eventType, Delegate handler)
    {
        Delegate existing;
        s_eventTable.TryGetValue(eventType, out existing);
        if (existing != null && existing.GetType() != handler.GetType())
        {
            throw new ArgumentException(string.Format("Attempting to add listener with inconsistent signature for event type {0}. Current listeners have type {1} and listener being added has type {2}", eventType, existing.GetType().Name, handler.GetType().Name));
        }
        s_eventTable[eventType] = Delegate.Combine(existing, handler);
    }

    static void Remove(string eventType, Delegate handler)
    {
        Delegate existing;
        if (s_eventTable.TryGetValue(eventType, out existing))
        {
            Delegate remaining = Delegate.Remove(existing, handler);
            if (remaining == null)
            {
                s_eventTable.Remove(eventType);
            }
            else
            {
                s_eventTable[eventType] = remaining;
            }
        }
    }

    static Delegate Get(string eventType)
    {
        Delegate d;
        s_eventTable.TryGetValue(eventType, out d);
        return d;
    }
}
