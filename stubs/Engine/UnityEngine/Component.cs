// Stand-in for UnityEngine's Component and Behaviour (engine not rebuilt): the link to the GameObject and the enabled flag.
using System;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject m_GameObject;

        public GameObject gameObject { get { return m_GameObject; } }
        public Transform transform { get { return m_GameObject == null ? null : m_GameObject.transform; } }

        public string tag
        {
            get { return m_GameObject == null ? "Untagged" : m_GameObject.tag; }
            set { if (m_GameObject != null) m_GameObject.tag = value; }
        }

        internal override string GetName() { return m_GameObject == null ? base.GetName() : m_GameObject.name; }
        internal override void SetName(string value) { if (m_GameObject == null) base.SetName(value); else m_GameObject.name = value; }

        /// <summary>
        /// A tag that is not defined simply compares unequal here, while Unity reports an error for
        /// it.
        /// </summary>
        public bool CompareTag(string t) { return tag == t; }

        public T GetComponent<T>() { return m_GameObject == null ? default(T) : m_GameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return m_GameObject == null ? null : m_GameObject.GetComponent(type); }
        public Component GetComponent(string type) { return m_GameObject == null ? null : m_GameObject.GetComponent(type); }
        public T[] GetComponents<T>() { return m_GameObject == null ? new T[0] : m_GameObject.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive) { return m_GameObject == null ? default(T) : m_GameObject.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return m_GameObject == null ? new T[0] : m_GameObject.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return m_GameObject == null ? default(T) : m_GameObject.GetComponentInParent<T>(); }

        public void SendMessage(string methodName) { if (m_GameObject != null) m_GameObject.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { if (m_GameObject != null) m_GameObject.SendMessage(methodName, value); }
    }

    public class Behaviour : Component
    {
        internal bool m_Enabled = true;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                Player.EnabledChanged(this);
            }
        }

        public bool isActiveAndEnabled { get { return m_Enabled && m_GameObject != null && m_GameObject.activeInHierarchy; } }
    }
}
