// Stand-in for UnityEngine's Transform (engine not rebuilt): parent/children and plain position, rotation, scale values.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        Transform m_Parent;
        internal readonly List<Transform> m_Children = new List<Transform>();

        // Positions are plain: the world position is the parents' local positions added up (scale and rotation are not applied).
        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        Vector3 m_LocalEuler;

        internal Transform() { }

        public Transform parent
        {
            get { return m_Parent; }
            set { SetParent(value, true); }
        }

        public void SetParent(Transform p) { SetParent(p, true); }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (ReferenceEquals(p, m_Parent)) return;
            for (Transform t = p; t != null; t = t.m_Parent) if (ReferenceEquals(t, this)) return;
            Vector3 world = position;
            List<KeyValuePair<GameObject, bool>> before = Player.ActiveStates(gameObject);
            if (m_Parent != null) m_Parent.m_Children.Remove(this);
            m_Parent = p;
            if (p != null) p.m_Children.Add(this);
            if (worldPositionStays) position = world;
            Player.ApplyActivation(before);
        }

        internal void DetachSilently()
        {
            if (m_Parent != null) m_Parent.m_Children.Remove(this);
            m_Parent = null;
        }

        internal void AttachSilently(Transform p)
        {
            m_Parent = p;
            if (p != null) p.m_Children.Add(this);
        }

        public Transform root
        {
            get
            {
                Transform t = this;
                while (t.m_Parent != null) t = t.m_Parent;
                return t;
            }
        }

        public int childCount { get { return m_Children.Count; } }

        public Transform GetChild(int index) { return m_Children[index]; }

        internal List<Transform> ChildList() { return new List<Transform>(m_Children); }

        public IEnumerator GetEnumerator() { return ChildList().GetEnumerator(); }

        // A descendant by name or relative path "a/b" (inactive ones included, as in Unity).
        public Transform Find(string path)
        {
            Transform cur = this;
            foreach (string part in path.Split('/'))
            {
                if (part.Length == 0) continue;
                Transform next = null;
                foreach (Transform c in cur.m_Children)
                    if (!IsNull(c) && c.name == part) { next = c; break; }
                if (next == null) return null;
                cur = next;
            }
            return cur;
        }

        public Transform FindChild(string path) { return Find(path); }

        public bool IsChildOf(Transform p)
        {
            for (Transform t = this; t != null; t = t.m_Parent) if (ReferenceEquals(t, p)) return true;
            return false;
        }

        public int GetSiblingIndex() { return m_Parent == null ? 0 : m_Parent.m_Children.IndexOf(this); }

        public void SetSiblingIndex(int index)
        {
            // Root transforms keep no sibling order here, so this does nothing and GetSiblingIndex
            // gives 0. Unity orders the scene's root objects by sibling index.
            if (m_Parent == null) return;
            List<Transform> list = m_Parent.m_Children;
            list.Remove(this);
            if (index < 0) index = 0;
            if (index > list.Count) index = list.Count;
            list.Insert(index, this);
        }

        public void SetAsFirstSibling() { SetSiblingIndex(0); }
        public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }

        public void DetachChildren()
        {
            foreach (Transform c in ChildList()) c.SetParent(null, true);
        }

        public Vector3 position
        {
            get { return m_Parent == null ? localPosition : m_Parent.position + localPosition; }
            set { localPosition = m_Parent == null ? value : value - m_Parent.position; }
        }

        public Vector3 lossyScale
        {
            get { return m_Parent == null ? localScale : Vector3.Scale(m_Parent.lossyScale, localScale); }
        }

        public Vector3 localEulerAngles
        {
            get { return Quaternion.NormalizeAngles(m_LocalEuler); }
            set { m_LocalEuler = value; }
        }

        public Vector3 eulerAngles
        {
            // Parent and local angles are added per axis, unlike Unity, which composes the
            // rotations, so the results agree only for turns about a single axis.
            get { return m_Parent == null ? localEulerAngles : Quaternion.NormalizeAngles(m_Parent.eulerAngles + m_LocalEuler); }
            set { m_LocalEuler = m_Parent == null ? value : value - m_Parent.eulerAngles; }
        }

        public Quaternion localRotation
        {
            get { return Quaternion.Euler(m_LocalEuler); }
            set { m_LocalEuler = value.eulerAngles; }
        }

        public Quaternion rotation
        {
            get { return Quaternion.Euler(eulerAngles); }
            set { eulerAngles = value.eulerAngles; }
        }

        public void Rotate(Vector3 eulers) { m_LocalEuler += eulers; }
        public void Rotate(float x, float y, float z) { m_LocalEuler += new Vector3(x, y, z); }

        /// <summary>
        /// Only the position is added. Unity also applies rotation and scale, so with a scale of 2
        /// Unity doubles p where this does not.
        /// </summary>
        public Vector3 TransformPoint(Vector3 p) { return position + p; }
        public Vector3 InverseTransformPoint(Vector3 p) { return p - position; }
    }
}
