// Stand-in for Unity's Component, Behaviour and MonoBehaviour (engine stand-in; no Unity code).
using System;
using System.Collections;
using UnityEngine.Host;

namespace UnityEngine
{
    public class Component : Object
    {
        [NonSerialized] internal GameObject m_GameObject;

        internal void Attach(GameObject go)
        {
            m_GameObject = go;
            m_Name = go.name;
        }

        public GameObject gameObject { get { return m_GameObject; } }
        public Transform transform { get { return m_GameObject.transform; } }
        public override string name { get { return m_GameObject.name; } set { m_GameObject.name = value; } }
        public string tag { get { return m_GameObject.tag; } set { m_GameObject.tag = value; } }

        public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return m_GameObject.GetComponent(type); }
        public T[] GetComponents<T>() { return m_GameObject.GetComponents<T>(); }
        public T[] GetComponentsInChildren<T>() { return m_GameObject.GetComponentsInChildren<T>(); }

        // Engine components that advance on their own (animation, audio, navigation) override this.
        internal virtual void EngineUpdate(float dt) { }
        // Called once when the component is added or cloned, before any game Awake.
        internal virtual void EngineAwake() { }
    }

    public class Behaviour : Component
    {
        [NonSerialized] bool m_Enabled = true;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                if (this is MonoBehaviour mb && gameObject != null && gameObject.activeInHierarchy)
                    Engine.OnEnabledChanged(mb, value);
            }
        }
        internal void SetEnabledSilently(bool value) { m_Enabled = value; }
        public bool isActiveAndEnabled { get { return m_Enabled && gameObject != null && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool m_Awoken, m_Started, m_OnEnableCalled;

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
        public Coroutine StartCoroutine(string methodName)
        {
            IEnumerator routine = Messages.Invoke(this, methodName, null) as IEnumerator;
            return routine == null ? null : StartCoroutine(routine);
        }
        public void StopCoroutine(IEnumerator routine) { Engine.StopCoroutines(this, c => c.m_Routine == routine); }
        public void StopAllCoroutines() { Engine.StopCoroutines(this, c => true); }

        public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time); }
        public void CancelInvoke() { Engine.CancelInvokes(this); }
    }
}
