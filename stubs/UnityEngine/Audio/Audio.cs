// Stand-in for Unity's audio (engine stand-in; no Unity code): AudioSource keeps its settings and
// "plays" for the clip's length in real time; nothing is heard.
using System;

namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        float m_Length = 1f;

        internal AudioClip() { }
        public float length { get { return m_Length; } }
    }

    public sealed class AudioListener : Behaviour { }

    public sealed class AudioSource : Behaviour
    {
        AudioClip m_Clip;
        float m_Volume = 1f;
        float m_Pitch = 1f;
        bool m_Mute, m_Loop;
        bool m_PlayOnAwake = true;
        [NonSerialized] bool m_Playing;
        [NonSerialized] float m_Time;
        [NonSerialized] int m_LastFrame = -100, m_LastPlayFrame = -100;

        public AudioClip clip { get { return m_Clip; } set { m_Clip = value; } }
        public float volume { get { return m_Volume; } set { m_Volume = Mathf.Clamp(value, 0f, 1f); } }
        public float pitch { get { return m_Pitch; } set { m_Pitch = value; } }
        public bool mute { get { return m_Mute; } set { m_Mute = value; } }
        public bool loop { get { return m_Loop; } set { m_Loop = value; } }
        public bool playOnAwake { get { return m_PlayOnAwake; } set { m_PlayOnAwake = value; } }
        public bool isPlaying { get { return m_Playing && isActiveAndEnabled; } }

        public void Play()
        {
            m_LastPlayFrame = Time.frameCount;
            if (m_Clip == null) return;
            m_Playing = true;
            m_Time = 0f;
        }

        public void Stop() { m_Playing = false; }

        internal override void EngineAwake()
        {
            if (m_GameObject == null || !m_GameObject.activeInHierarchy || !enabled || m_LastFrame == Time.frameCount) return;
            OnActivated();
        }

        // As on Unity's OnEnable: a source that was off stops, and plays its clip if playOnAwake.
        void OnActivated()
        {
            m_LastFrame = Time.frameCount;
            if (m_LastPlayFrame == Time.frameCount) return;
            m_Playing = false;
            if (m_PlayOnAwake) Play();
        }

        internal override void EngineUpdate(float dt)
        {
            if (Time.frameCount - m_LastFrame > 1) OnActivated();
            m_LastFrame = Time.frameCount;
            if (!m_Playing || m_Clip == null) return;
            m_Time += Time.unscaledDeltaTime * Math.Abs(m_Pitch);
            if (!m_Loop && m_Time >= m_Clip.length) m_Playing = false;
        }
    }
}
