// Stand-in for Unity's UnityEngine.Events (engine stand-in; no Unity code): UnityAction delegates and runtime-listener UnityEvents.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent<T0>
    {
        readonly List<Delegate> m_Calls = new List<Delegate>();

        public void AddListener(UnityAction<T0> call) { m_Calls.Add(call); }
        public void RemoveListener(UnityAction<T0> call) { m_Calls.Remove(call); }
    }
}
