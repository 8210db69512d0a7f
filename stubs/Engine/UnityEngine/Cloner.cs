// Stand-in for Unity's Instantiate (engine not rebuilt): copies a GameObject tree and its components' serialized fields, remapping references inside the copy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class Cloner
    {
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly Assembly s_Engine = typeof(Object).Assembly;

        internal static Object Clone(Object original, Transform parent, Vector3? position, Quaternion? rotation)
        {
            if (Object.IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcRoot = original as GameObject;
            if (srcRoot == null && original is Component comp) srcRoot = comp.gameObject;
            if (srcRoot == null) return original.ShallowCopy();

            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
            GameObject copy;
            Player.BeginDefer();
            try
            {
                copy = CreateTree(srcRoot, null, map, pairs);
                copy.name = srcRoot.name + "(Clone)";
                foreach (KeyValuePair<Component, Component> p in pairs)
                {
                    CopyFields(p.Key, p.Value, map, 0);
                    if (p.Key is Behaviour b) ((Behaviour)p.Value).m_Enabled = b.m_Enabled;
                }
                if (parent != null) copy.transform.SetParent(parent, false);
                if (position.HasValue) copy.transform.position = position.Value;
                if (rotation.HasValue) copy.transform.rotation = rotation.Value;
            }
            finally { Player.EndDefer(); }
            return map[original];
        }

        static GameObject CreateTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            GameObject go = new GameObject(src.name);
            go.tag = src.tag;
            go.layer = src.layer;
            go.m_ActiveSelf = src.m_ActiveSelf;
            Transform st = src.transform, t = go.transform;
            t.localPosition = st.localPosition;
            t.localScale = st.localScale;
            t.localEulerAngles = st.localEulerAngles;
            t.AttachSilently(parent);
            map[src] = go;
            map[st] = t;
            foreach (Component c in src.m_Components)
            {
                if (c is Transform || c.m_Destroyed) continue;
                Component nc = (Component)Activator.CreateInstance(c.GetType(), true);
                nc.m_GameObject = go;
                go.m_Components.Add(nc);
                map[c] = nc;
                pairs.Add(new KeyValuePair<Component, Component>(c, nc));
                Player.ComponentAdded(nc);
            }
            foreach (Transform child in st.ChildList())
                if (!child.m_Destroyed) CreateTree(child.gameObject, t, map, pairs);
            return go;
        }

        static bool IsEngineBase(Type t)
        {
            return t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour) || t == typeof(Transform);
        }

        // Unity copies public and [SerializeField] fields; the stand-in's own engine/NGUI types have all their fields copied.
        static void CopyFields(object src, object dst, Dictionary<Object, Object> map, int depth)
        {
            for (Type t = src.GetType(); t != null && t != typeof(object) && !IsEngineBase(t); t = t.BaseType)
            {
                bool engineType = t.Assembly == s_Engine;
                foreach (FieldInfo f in t.GetFields(Flags))
                {
                    if (f.IsLiteral || f.IsStatic) continue;
                    if (!engineType && !IsSerializedField(f)) continue;
                    if (!(engineType ? EngineCopyable(f.FieldType) : Serializable(f.FieldType))) continue;
                    f.SetValue(dst, CopyValue(f.GetValue(src), map, depth));
                }
            }
        }

        /// <summary>Unity's rule for a script's field it keeps: public or [SerializeField], not readonly or [NonSerialized] (the filler uses it too).</summary>
        internal static bool IsSerializedField(FieldInfo f)
        {
            return !f.IsInitOnly && !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField), false));
        }

        static bool Serializable(Type t)
        {
            // Any value type counts as serializable here, even a struct without [Serializable],
            // which Unity leaves out of the copy.
            if (t.IsValueType || t == typeof(string)) return true;
            if (typeof(Object).IsAssignableFrom(t)) return true;
            if (typeof(Delegate).IsAssignableFrom(t)) return false;
            // Nested collections such as int[][] or List<List<int>> pass these checks and get
            // copied, while Unity serializes only one level of array or list.
            if (t.IsArray) return t.GetArrayRank() == 1 && Serializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
            if (t.IsInterface || t.IsAbstract || t.Assembly == typeof(object).Assembly) return false;
            return t.IsDefined(typeof(SerializableAttribute), false);
        }

        // Fields of the stand-in's own types: everything but delegates and outside collections/caches.
        static bool EngineCopyable(Type t)
        {
            if (typeof(Delegate).IsAssignableFrom(t)) return false;
            if (Serializable(t) || t.Assembly == s_Engine) return true;
            if (t.IsArray) return t.GetArrayRank() == 1 && EngineCopyable(t.GetElementType());
            return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) && EngineCopyable(t.GetGenericArguments()[0]);
        }

        static object CopyValue(object v, Dictionary<Object, Object> map, int depth)
        {
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
            Type t = v.GetType();
            // Value types come back as they are, so an Object reference inside a struct still
            // points into the original tree, whereas Unity remaps such references into the copy.
            if (t.IsValueType || v is string) return v;
            if (v is Array a)
            {
                Array na = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) na.SetValue(CopyValue(a.GetValue(i), map, depth), i);
                return na;
            }
            if (v is IList list && t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList nl = (IList)Activator.CreateInstance(t);
                foreach (object item in list) nl.Add(CopyValue(item, map, depth));
                return nl;
            }
            if (!Serializable(t)) return t.Assembly == s_Engine ? v : null;   // the stand-in's own helper objects are shared
            if (depth >= 10) return null;
            object copy = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null ? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);
            CopyFields(v, copy, map, depth + 1);
            return copy;
        }
    }
}
