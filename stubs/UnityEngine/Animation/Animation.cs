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
        float m_Length = 1f;

        public AnimationClip() { }
        public float length { get { return m_Length; } }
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
        AnimationClip m_Clip;
        bool m_PlayAutomatically = true;

        [NonSerialized] List<AnimationState> m_States;
        [NonSerialized] readonly List<AnimationState> m_Queue = new List<AnimationState>();
        [NonSerialized] int m_LastFrame = -100, m_LastPlayFrame = -100;

        // The clip played automatically (by name) when the object becomes active.
        public AnimationClip clip { get { return m_Clip; } set { m_Clip = value; } }
        public bool playAutomatically { get { return m_PlayAutomatically; } set { m_PlayAutomatically = value; } }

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
            m_LastPlayFrame = Time.frameCount;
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
            m_LastPlayFrame = Time.frameCount;
            if (queue == QueueMode.PlayNow || !isPlaying)
            {
                foreach (AnimationState s in States) s.m_Playing = false;
                state.time = 0f;
                state.m_Playing = true;
            }
            else m_Queue.Add(state);
            return state;
        }

        public void Stop()
        {
            m_Queue.Clear();
            foreach (AnimationState s in States)
            {
                s.m_Playing = false;
                s.time = 0f;
            }
        }

        internal override void EngineAwake()
        {
            if (m_GameObject != null && m_GameObject.activeInHierarchy && enabled) OnActivated();
        }

        void OnActivated()
        {
            m_LastFrame = Time.frameCount;
            if (m_PlayAutomatically && m_Clip != null && m_LastPlayFrame != Time.frameCount && this[m_Clip.name] != null)
            {
                Stop();
                Play(m_Clip.name);
            }
        }

        internal override void EngineUpdate(float dt)
        {
            if (Time.frameCount - m_LastFrame > 1) OnActivated();
            m_LastFrame = Time.frameCount;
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
