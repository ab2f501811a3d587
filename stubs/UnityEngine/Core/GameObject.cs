// Stand-in for Unity's GameObject (engine stand-in; no Unity code): components, activation, lookup.
using System;
using System.Collections.Generic;
using UnityEngine.Host;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> m_Components = new List<Component>();
        [NonSerialized] internal Transform m_Transform;
        [NonSerialized] internal bool m_Active = true;
        [NonSerialized] internal bool m_DontDestroy;
        [NonSerialized] internal bool m_IsAsset;

        public int layer;
        public string tag = "Untagged";

        public GameObject(string name) : this(name, false) { }
        public GameObject(string name, params Type[] components) : this(name, false, components) { }

        internal GameObject(string name, bool asset, params Type[] components)
        {
            this.name = name;
            m_IsAsset = asset;
            bool rect = Array.Exists(components, t => typeof(Transform).IsAssignableFrom(t));
            Type transformType = rect ? Array.Find(components, t => typeof(Transform).IsAssignableFrom(t)) : typeof(Transform);
            m_Transform = (Transform)Activator.CreateInstance(transformType, true);
            m_Transform.Attach(this);
            m_Components.Add(m_Transform);
            if (!asset) Engine.Register(this);
            foreach (Type t in components)
                if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
        }

        public Transform transform { get { return m_Transform; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return m_Active; } }
        public bool activeInHierarchy
        {
            get
            {
                if (m_IsAsset || m_Destroyed) return false;
                for (Transform t = m_Transform; t != null; t = t.m_Parent)
                    if (!t.gameObject.m_Active) return false;
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (m_Active == value) return;
            List<GameObject> subtree = new List<GameObject>();
            Collect(m_Transform, subtree);
            List<bool> before = subtree.ConvertAll(g => g.activeInHierarchy);
            m_Active = value;
            for (int i = 0; i < subtree.Count; i++)
            {
                bool now = subtree[i].activeInHierarchy;
                if (now == before[i]) continue;
                if (now) Engine.OnBecameActive(subtree[i]);
                else Engine.OnBecameInactive(subtree[i]);
            }
        }

        static void Collect(Transform t, List<GameObject> into)
        {
            into.Add(t.gameObject);
            foreach (Transform c in t.m_Children.ToArray()) Collect(c, into);
        }

        public bool CompareTag(string tag) { return this.tag == tag; }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type)
        {
            foreach (Component c in m_Components)
                if (!c.m_Destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            foreach (Component c in m_Components)
                if (!c.m_Destroyed && c is T) list.Add((T)(object)c);
            return list.ToArray();
        }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> list = new List<T>();
            Walk(m_Transform, includeInactive, list);
            return list.ToArray();
        }
        static void Walk<T>(Transform t, bool includeInactive, List<T> list)
        {
            if (!includeInactive && !t.gameObject.m_Active) return;
            list.AddRange(t.gameObject.GetComponents<T>());
            foreach (Transform c in t.m_Children) Walk(c, includeInactive, list);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type))
            {
                Transform replacement = (Transform)Activator.CreateInstance(type, true);
                m_Transform.ReplaceWith(replacement);
                return replacement;
            }
            Component c = (Component)Activator.CreateInstance(type, true);
            AddInstance(c);
            foreach (RequireComponent req in (RequireComponent[])type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(req.m_Type0) == null) AddComponent(req.m_Type0);
            Engine.OnComponentAdded(c);
            return c;
        }

        internal void AddInstance(Component c)
        {
            c.Attach(this);
            m_Components.Add(c);
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject go in Engine.AllGameObjects())
            {
                if (!go.activeInHierarchy) continue;
                if (name.Contains("/"))
                {
                    if (go.m_Transform.m_Parent == null)
                    {
                        string trimmed = name.TrimStart('/');
                        int slash = trimmed.IndexOf('/');
                        if (trimmed.Substring(0, slash) == go.name)
                        {
                            Transform t = go.m_Transform.Find(trimmed.Substring(slash + 1));
                            if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                        }
                    }
                }
                else if (go.name == name) return go;
            }
            return null;
        }
    }
}
