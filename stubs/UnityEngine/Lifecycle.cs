// Stand-in for Unity's script life cycle (UnityEngine): Awake/OnEnable/OnDisable/OnDestroy calls, activation changes, destruction.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Lifecycle
    {
        static readonly Dictionary<(Type, string), MethodInfo> s_Messages = new Dictionary<(Type, string), MethodInfo>();

        // The most derived parameterless method of that name, whatever its access.
        internal static MethodInfo FindMessage(Type type, string message)
        {
            if (s_Messages.TryGetValue((type, message), out MethodInfo found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                found = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (found != null) break;
            }
            s_Messages[(type, message)] = found;
            return found;
        }

        // Calls a script message; an exception is logged, as the engine does. A returned IEnumerator runs as a coroutine.
        internal static void Send(Behaviour b, string message)
        {
            if (!(b is MonoBehaviour mb)) return;
            MethodInfo m = FindMessage(b.GetType(), message);
            if (m == null) return;
            try
            {
                object result = m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);
                // Any message that returns an IEnumerator becomes a coroutine here, whatever the
                // message's name. Unity does not run Awake or OnEnable as coroutines.
                if (result is IEnumerator routine && !mb.m_Destroyed) mb.StartCoroutine(routine);
            }
            catch (Exception e) { Debug.LogException(e); }
        }

        // Brings a behaviour's Awake/OnEnable/OnDisable state in line with its object's activity.
        internal static void Refresh(Behaviour b)
        {
            if (b.m_Destroyed || b.m_GameObject == null) return;
            bool active = b.m_GameObject.activeInHierarchy;
            if (active && !b.m_Awoken)
            {
                b.m_Awoken = true;
                Send(b, "Awake");
                if (b.m_Destroyed) return;
                active = b.m_GameObject.activeInHierarchy;
            }
            bool live = active && b.m_Enabled;
            if (live && !b.m_Live)
            {
                b.m_Live = true;
                Send(b, "OnEnable");
                if (!b.m_Started && !PlayerLoop.s_PendingStart.Contains(b)) PlayerLoop.s_PendingStart.Add(b);
            }
            else if (!live && b.m_Live)
            {
                b.m_Live = false;
                Send(b, "OnDisable");
            }
            if (!active && b is MonoBehaviour mb) mb.StopAllCoroutines();
        }

        internal static void Subtree(GameObject go, List<GameObject> into)
        {
            into.Add(go);
            foreach (Transform child in go.m_Transform.m_Children.ToArray()) Subtree(child.m_GameObject, into);
        }

        // Applies a change (SetActive, SetParent) and sends the messages it causes through the hierarchy.
        internal static void ChangeActivation(GameObject root, Action change)
        {
            change();
            RefreshTree(root);
        }

        internal static void RefreshTree(GameObject root)
        {
            var objects = new List<GameObject>();
            Subtree(root, objects);
            foreach (GameObject go in objects)
                foreach (Component c in go.m_Components.ToArray())
                    if (c is Behaviour b) Refresh(b);
        }

        // Destroys at once: OnDisable, OnDestroy, then the object (and a GameObject's children) counts as null.
        internal static void DestroyNow(Object obj)
        {
            if (obj.m_Destroyed) return;
            if (obj is GameObject go)
            {
                var objects = new List<GameObject>();
                Subtree(go, objects);
                foreach (GameObject g in objects)
                    foreach (Component c in g.m_Components.ToArray())
                        if (c is Behaviour b) EndBehaviour(b);
                Transform parent = go.m_Transform.m_Parent;
                if (parent != null) parent.m_Children.Remove(go.m_Transform);
                go.m_Transform.m_Parent = null;
                foreach (GameObject g in objects)
                {
                    // Taken out of the lists before being marked: destroyed objects all compare equal.
                    foreach (Component c in g.m_Components)
                    {
                        if (c is MonoBehaviour mb) MonoBehaviour.s_All.Remove(mb);
                        c.m_Destroyed = true;
                    }
                    GameObject.s_Live.Remove(g);
                    g.m_Destroyed = true;
                }
            }
            else if (obj is Transform)
            {
                Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
            }
            else if (obj is Component comp)
            {
                if (comp is Behaviour b) EndBehaviour(b);
                comp.m_GameObject?.m_Components.Remove(comp);
                if (comp is MonoBehaviour mb) MonoBehaviour.s_All.Remove(mb);
                comp.m_Destroyed = true;
            }
            else
            {
                obj.m_Destroyed = true;
            }
        }

        static void EndBehaviour(Behaviour b)
        {
            if (b.m_Destroyed) return;
            if (b.m_Live) { b.m_Live = false; Send(b, "OnDisable"); }
            if (b is MonoBehaviour mb) mb.StopAllCoroutines();
            if (b.m_Awoken) Send(b, "OnDestroy");
            PlayerLoop.s_PendingStart.Remove(b);
        }
    }
}
