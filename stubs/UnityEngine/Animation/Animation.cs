// Stand-in for Unity's legacy Animation (engine stand-in; no Unity code): named clips from prefab
// data that play, queue, loop or stop on time and fire their events; no poses are sampled.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Host;

namespace UnityEngine
{
    public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }

    public class AnimationClip : Object
    {
    }

    public sealed class AnimationState
    {
        internal AnimStateData m_Data;
        internal bool m_Playing;
        float m_Time;
        float m_Speed = 1f;

        internal AnimationState(AnimStateData data)
        {
            m_Data = data;
            name = data.name;
        }

        public string name { get; set; }
        public float length { get { return m_Data.length; } }
        public float time { get { return m_Time; } set { m_Time = value; } }
        public float normalizedTime
        {
            get { return m_Data.length > 0f ? m_Time / m_Data.length : 0f; }
            set { m_Time = value * m_Data.length; }
        }
        public float speed { get { return m_Speed; } set { m_Speed = value; } }
        public bool enabled { get { return m_Playing; } set { m_Playing = value; } }
    }

    public sealed class Animation : Behaviour, IEnumerable
    {
        // Prefab data: the clips this component holds (see AnimStateData; `loop`, `events` apply).
        public List<AnimStateData> states = new List<AnimStateData>();

        [NonSerialized] List<AnimationState> m_States;
        [NonSerialized] readonly List<AnimationState> m_Queue = new List<AnimationState>();

        List<AnimationState> States
        {
            get
            {
                if (m_States == null)
                {
                    m_States = new List<AnimationState>();
                    foreach (AnimStateData d in states)
                        if (d != null && !string.IsNullOrEmpty(d.name)) m_States.Add(new AnimationState(d));
                }
                return m_States;
            }
        }

        public AnimationState this[string name] { get { return States.Find(s => s.name == name); } }
        public IEnumerator GetEnumerator() { return States.ToArray().GetEnumerator(); }

        public bool isPlaying
        {
            get
            {
                foreach (AnimationState s in States)
                    if (s.m_Playing) return true;
                return false;
            }
        }

        // Stops the other clips; a clip already playing goes on without rewinding, as in Unity.
        public bool Play(string animation)
        {
            AnimationState state = this[animation];
            if (state == null)
            {
                Debug.LogWarning("The animation state " + animation + " could not be played because it couldn't be found!");
                return false;
            }
            m_Queue.Clear();
            foreach (AnimationState s in States)
                if (s != state) s.m_Playing = false;
            if (!state.m_Playing)
            {
                state.time = 0f;
                state.m_Playing = true;
            }
            return true;
        }

        // PlayNow restarts the clip at once; CompleteOthers starts it when nothing else plays.
        public AnimationState PlayQueued(string animation, QueueMode queue = QueueMode.CompleteOthers)
        {
            AnimationState state = this[animation];
            if (state == null)
            {
                Debug.LogWarning("The animation state " + animation + " could not be played because it couldn't be found!");
                return null;
            }
            if (queue == QueueMode.PlayNow || !isPlaying)
            {
                foreach (AnimationState s in States) s.m_Playing = false;
                state.time = 0f;
                state.m_Playing = true;
            }
            else m_Queue.Add(state);
            return state;
        }

        internal override void EngineUpdate(float dt)
        {
            foreach (AnimationState s in States.ToArray())
            {
                if (!s.m_Playing) continue;
                float len = Math.Max(s.length, 1e-4f);
                float before = s.time / len;
                s.time += dt * s.speed;
                float after = s.time / len;
                AnimEvents.Fire(s.m_Data, before, after, gameObject, () => !s.m_Playing);
                if (s.m_Playing && !s.m_Data.loop && s.time >= s.length)
                {
                    s.m_Playing = false;
                    s.time = 0f;
                }
            }
            if (m_Queue.Count > 0 && !isPlaying)
            {
                AnimationState next = m_Queue[0];
                m_Queue.RemoveAt(0);
                next.time = 0f;
                next.m_Playing = true;
            }
        }
    }
}
