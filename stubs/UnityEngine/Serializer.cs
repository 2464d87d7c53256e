// Stand-in for Unity's serializer (UnityEngine): which fields it keeps, the defaults it gives them, and Instantiate's copy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class Serializer
    {
        const int MaxDepth = 10;
        static readonly Dictionary<Type, FieldInfo[]> s_Fields = new Dictionary<Type, FieldInfo[]>();

        // Public or [SerializeField], not static/readonly/[NonSerialized], of a type the serializer handles.
        internal static FieldInfo[] Fields(Type type)
        {
            if (s_Fields.TryGetValue(type, out FieldInfo[] cached)) return cached;
            var list = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && IsSerializable(f.FieldType, true))
                        list.Add(f);
            return s_Fields[type] = list.ToArray();
        }

        internal static bool IsSerializable(Type t, bool allowCollection)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string)) return true;
            if (typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsValueType && t.Namespace != null && t.Namespace.StartsWith("UnityEngine")) return true;
            if (t.IsArray) return allowCollection && t.GetArrayRank() == 1 && IsSerializable(t.GetElementType(), false);
            if (IsList(t)) return allowCollection && IsSerializable(t.GetGenericArguments()[0], false);
            return IsPlainSerializable(t);
        }

        // A [Serializable] class or struct of the game or the engine (copied by value).
        static bool IsPlainSerializable(Type t)
        {
            if (t.Assembly == typeof(object).Assembly || t.IsAbstract || t.IsInterface || typeof(Delegate).IsAssignableFrom(t) || typeof(Object).IsAssignableFrom(t)) return false;
            return t.IsDefined(typeof(SerializableAttribute), false);
        }

        static bool IsList(Type t) { return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>); }

        internal static object New(Type t)
        {
            try { return Activator.CreateInstance(t, true); }
            catch (MissingMethodException) { return RuntimeHelpers.GetUninitializedObject(t); }
        }

        internal static void ApplyDefaults(object obj) { ApplyDefaults(obj, 0); }

        static void ApplyDefaults(object obj, int depth)
        {
            if (depth > MaxDepth) return;
            foreach (FieldInfo f in Fields(obj.GetType()))
            {
                Type ft = f.FieldType;
                object v = f.GetValue(obj);
                if (ft == typeof(string))
                {
                    if (v == null) f.SetValue(obj, "");
                }
                else if (ft.IsArray || IsList(ft))
                {
                    Type elem = ft.IsArray ? ft.GetElementType() : ft.GetGenericArguments()[0];
                    if (v == null) f.SetValue(obj, v = ft.IsArray ? (object)Array.CreateInstance(elem, 0) : New(ft));
                    if (IsPlainSerializable(elem))
                    {
                        IList items = (IList)v;
                        for (int i = 0; i < items.Count; i++)
                        {
                            object item = items[i] ?? New(elem);
                            ApplyDefaults(item, depth + 1);
                            items[i] = item;
                        }
                    }
                }
                else if (IsPlainSerializable(ft) && depth < MaxDepth)
                {
                    if (v == null) v = New(ft);
                    ApplyDefaults(v, depth + 1);
                    f.SetValue(obj, v);
                }
            }
        }

        // Copies the serialized fields of one object onto another, pointing references into the copied hierarchy at their copies.
        internal static void CopyFields(object from, object to, Dictionary<Object, Object> map, int depth)
        {
            foreach (FieldInfo f in Fields(from.GetType()))
                f.SetValue(to, CopyValue(f.GetValue(from), map, depth));
        }

        static object CopyValue(object v, Dictionary<Object, Object> map, int depth)
        {
            if (v == null) return null;
            if (v is Object uo) return map.TryGetValue(uo, out Object mapped) ? mapped : uo;
            Type t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || v is string) return v;
            if (depth > MaxDepth) return null;
            if (v is Array array)
            {
                Array copy = Array.CreateInstance(t.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map, depth + 1), i);
                return copy;
            }
            if (IsList(t))
            {
                IList copy = (IList)New(t);
                foreach (object item in (IList)v) copy.Add(CopyValue(item, map, depth + 1));
                return copy;
            }
            if (t.IsValueType)
            {
                if (!IsPlainSerializable(t)) return v;
                object box = RuntimeHelpers.GetUninitializedObject(t);
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) f.SetValue(box, f.GetValue(v));
                CopyFields(v, box, map, depth + 1);
                return box;
            }
            object obj = New(t);
            CopyFields(v, obj, map, depth + 1);
            return obj;
        }
    }

    internal static class Cloner
    {
        internal static GameObject CloneHierarchy(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var pairs = new List<(Component from, Component to)>();
            GameObject root = CloneObject(source, map, pairs);
            root.m_Name = source.m_Name + "(Clone)";
            foreach ((Component from, Component to) in pairs) Serializer.CopyFields(from, to, map, 0);
            if (parent != null) root.m_Transform.AttachTo(parent);
            Lifecycle.RefreshTree(root);
            return root;
        }

        static GameObject CloneObject(GameObject source, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
        {
            var go = new GameObject(source.m_Name);
            go.tag = source.tag;
            go.layer = source.layer;
            go.m_ActiveSelf = source.m_ActiveSelf;
            if (source.m_Transform is RectTransform) go.ReplaceTransformWithRect();
            go.m_Transform.CopyFrom(source.m_Transform);
            map[source] = go;
            map[source.m_Transform] = go.m_Transform;
            foreach (Component c in source.m_Components)
            {
                if (c is Transform || c.m_Destroyed) continue;
                Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
                go.Attach(copy);
                map[c] = copy;
                pairs.Add((c, copy));
            }
            foreach (Transform child in source.m_Transform.m_Children)
            {
                GameObject childCopy = CloneObject(child.m_GameObject, map, pairs);
                childCopy.m_Transform.AttachTo(go.m_Transform);
            }
            return go;
        }
    }
}
