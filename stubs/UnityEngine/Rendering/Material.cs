// Stand-in for Unity's Material and Shader (engine stand-in; no Unity code): named placeholders whose
// properties are kept in a dictionary.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Shader : Object
    {
        internal Shader() { }

        // Any name is "found": a placeholder named so.
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Material : Object
    {
        // Copy-on-write: a clone made by copying fields shares the dictionary until it first writes.
        Dictionary<string, object> m_Values;
        Material m_ValuesOwner;

        internal Material() { }
        public Material(Shader shader) { }
        public Material(Material source)
        {
            name = source.name;
            if (source.m_Values != null) m_Values = new Dictionary<string, object>(source.m_Values);
            m_ValuesOwner = this;
        }

        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }

        Dictionary<string, object> Values
        {
            get
            {
                if (!ReferenceEquals(m_ValuesOwner, this) || m_Values == null)
                {
                    m_Values = m_Values == null ? new Dictionary<string, object>() : new Dictionary<string, object>(m_Values);
                    m_ValuesOwner = this;
                }
                return m_Values;
            }
        }

        T Get<T>(string key, T fallback)
        {
            object v;
            return m_Values != null && m_Values.TryGetValue(key, out v) && v is T ? (T)v : fallback;
        }

        public void SetFloat(string name, float value) { Values[name] = value; }
        public void SetColor(string name, Color value) { Values[name] = value; }
        // A colour never set reads as white, the usual shader default, not Unity's "missing" black.
        public Color GetColor(string name) { return Get(name, Color.white); }
        public void SetVector(string name, Vector4 value) { Values[name] = value; }
        public void SetTexture(string name, Texture value) { Values[name] = value; }
        public Texture GetTexture(string name) { return Get<Texture>(name, null); }
    }
}
