// Stand-in for the references Unity's scene and prefab data give the scripts (engine not rebuilt).
// Scenes and prefabs are not written, so after one is built every serialized reference still empty
// (public or [SerializeField] fields of a Component or GameObject type, also inside [Serializable]
// field classes) gets a blank placeholder: a new child GameObject named after the field, carrying
// that component (a button or drag area also gets its BoxCollider). A field whose component type the
// scene already has on a root object (the driving script, the cameras) gets that one.
// As Unity's data would, empty strings, lists, arrays and [Serializable] field classes are created
// (lists of components stay empty unless the builder sets them).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public static class ReferenceFiller
    {
        // How many placeholders deep a chain may go, and how deep [Serializable] classes nest (Unity's own limit is 7).
        const int MaxDepth = 10;
        const int MaxNesting = 7;

        static readonly ConditionalWeakTable<GameObject, object> s_Placeholders = new ConditionalWeakTable<GameObject, object>();

        /// <summary>Fills the root objects a scene or prefab builder just made, and their children (Player.FillReferences).
        /// Objects kept across scene loads (DontDestroyOnLoad) are not scene data and are skipped.</summary>
        public static void Fill(List<GameObject> roots)
        {
            Run run = new Run();
            List<GameObject> objects = new List<GameObject>();
            foreach (GameObject root in roots)
            {
                if (Object.IsNull(root) || root.m_DontDestroyOnLoad) continue;
                Collect(root, objects);
                // What the scene already has for a field's type: the components on its root objects
                // (the driving script, the cameras); widgets deeper down stay their own.
                if (!IsPlaceholder(root))
                    foreach (Component c in root.m_Components)
                        if (!(c is Transform) && !Object.IsNull(c)) run.Pool.Add(c);
            }
            FillObjects(objects, run);
        }

        /// <summary>Fills one object and its children (a prefab being built, or a scene root); only components inside it are reused.</summary>
        public static void Fill(GameObject root)
        {
            Fill(new List<GameObject> { root });
        }

        /// <summary>True for an object the filler made.</summary>
        public static bool IsPlaceholder(GameObject go)
        {
            return go != null && s_Placeholders.TryGetValue(go, out _);
        }

        static GameObject Parent(GameObject go)
        {
            Transform p = go.transform.parent;
            return p == null ? null : p.gameObject;
        }

        static void Collect(GameObject go, List<GameObject> into)
        {
            into.Add(go);
            foreach (Transform child in go.transform.ChildList()) Collect(child.gameObject, into);
        }

        class Run
        {
            public readonly List<Component> Pool = new List<Component>();
            public readonly Queue<KeyValuePair<Component, int>> Work = new Queue<KeyValuePair<Component, int>>();
            public readonly List<GameObject> Made = new List<GameObject>();
        }

        static void FillObjects(List<GameObject> objects, Run run)
        {
            foreach (GameObject go in objects)
            {
                if (Object.IsNull(go)) continue;
                foreach (Component c in go.m_Components.ToArray())
                    if (!Object.IsNull(c)) run.Work.Enqueue(new KeyValuePair<Component, int>(c, 0));
            }
            while (run.Work.Count > 0)
            {
                KeyValuePair<Component, int> item = run.Work.Dequeue();
                if (Object.IsNull(item.Key)) continue;
                FillFields(item.Key, item.Key.GetType(), item.Key, item.Value, 0, run);
            }
            // Placeholders were made inactive so no Awake ran before their own references were set:
            // the inner ones first, then each top one in field order, waking its whole branch.
            for (int i = run.Made.Count - 1; i >= 0; i--)
                if (IsPlaceholder(Parent(run.Made[i]))) run.Made[i].SetActive(true);
            foreach (GameObject go in run.Made)
                if (!IsPlaceholder(Parent(go))) go.SetActive(true);
        }

        static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                // Only the game's own classes: the engine and NGUI stand-ins set up their own fields.
                if (t.Assembly == typeof(Object).Assembly) break;
                foreach (FieldInfo f in t.GetFields(flags))
                {
                    if (!f.IsLiteral && Cloner.IsSerializedField(f)) yield return f;
                }
            }
        }

        static bool IsSerializableClass(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t.IsAbstract || t.IsInterface) return false;
            if (typeof(Object).IsAssignableFrom(t)) return false;
            if (t.IsGenericType) return false;
            return t.IsDefined(typeof(SerializableAttribute), false);
        }

        static bool IsListOrArray(Type t)
        {
            return t.IsArray || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>));
        }

        static void FillFields(object target, Type type, Component owner, int depth, int nesting, Run run)
        {
            foreach (FieldInfo f in SerializedFields(type))
            {
                Type ft = f.FieldType;
                object value = f.GetValue(target);
                if (ft == typeof(GameObject) || typeof(Component).IsAssignableFrom(ft))
                {
                    if (value != null || depth >= MaxDepth) continue;
                    Object made = Make(ft, f.Name, owner, depth, run);
                    if (made != null) f.SetValue(target, made);
                }
                else if (ft == typeof(string))
                {
                    if (value == null) f.SetValue(target, "");
                }
                else if (IsListOrArray(ft))
                {
                    if (value == null)
                        f.SetValue(target, ft.IsArray ? Array.CreateInstance(ft.GetElementType(), 0) : Activator.CreateInstance(ft));
                }
                else if (IsSerializableClass(ft) && nesting < MaxNesting)
                {
                    if (value == null)
                    {
                        if (!ft.IsValueType && ft.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null) continue;
                        value = Activator.CreateInstance(ft, true);
                    }
                    FillFields(value, ft, owner, depth, nesting + 1, run);
                    f.SetValue(target, value);
                }
            }
        }

        static Object Make(Type type, string name, Component owner, int depth, Run run)
        {
            if (type == typeof(GameObject)) return NewChild(name, owner, run);
            if (type == typeof(Transform)) return NewChild(name, owner, run).transform;
            foreach (Component c in run.Pool)
                if (type.IsInstanceOfType(c) && !Object.IsNull(c)) return c;
            // A bare base type says nothing about what to put there.
            if (type.IsAbstract || type == typeof(Component) || type == typeof(Behaviour) || type == typeof(MonoBehaviour)) return null;
            GameObject go = NewChild(name, owner, run);
            Component made = go.AddComponent(type);
            // NGUI's buttons and drag areas take touches through a collider, so scenes always give them one.
            if (made is UIButton || made is UIDragScrollView) go.AddComponent<BoxCollider>();
            run.Work.Enqueue(new KeyValuePair<Component, int>(made, depth + 1));
            return made;
        }

        static GameObject NewChild(string name, Component owner, Run run)
        {
            GameObject go = new GameObject(name);
            go.SetActive(false);
            GameObject parent = owner.gameObject;
            if (parent != null && parent.m_IsAsset != go.m_IsAsset)
            {
                go.m_IsAsset = parent.m_IsAsset;
                if (go.m_IsAsset) GameObject.Unlist(go);
            }
            if (parent != null) go.transform.SetParent(parent.transform, false);
            s_Placeholders.Add(go, null);
            run.Made.Add(go);
            return go;
        }
    }
}
