// Stand-in for Unity's renderers and scene rendering components (engine stand-in; no Unity code):
// Renderer (with per-renderer material instances), MeshRenderer, SkinnedMeshRenderer, Light,
// Projector and TextMesh as data holders.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        Material[] m_Materials = new Material[0];
        int m_SortingOrder;
        string m_SortingLayerName = "Default";
        int m_LightmapIndex = -1;
        Vector4 m_LightmapScaleOffset = new Vector4(1f, 1f, 0f, 0f);
        // Materials this renderer has already instanced (reading .material returns the same one again).
        [NonSerialized] HashSet<Material> m_Instances = new HashSet<Material>();

        public int sortingOrder { get { return m_SortingOrder; } set { m_SortingOrder = value; } }
        public string sortingLayerName { get { return m_SortingLayerName; } set { m_SortingLayerName = value; } }
        public int lightmapIndex { get { return m_LightmapIndex; } set { m_LightmapIndex = value; } }
        public Vector4 lightmapScaleOffset { get { return m_LightmapScaleOffset; } set { m_LightmapScaleOffset = value; } }

        public Material material
        {
            get
            {
                if (m_Materials.Length == 0) m_Materials = new Material[] { new Material((Shader)null) { name = "Default-Material" } };
                return Instance(0);
            }
            set { SetFirst(value); }
        }
        /// <summary>
        /// Read-only here; Unity's materials property also has a setter that assigns the whole
        /// array.
        /// </summary>
        public Material[] materials
        {
            get
            {
                Material[] result = new Material[m_Materials.Length];
                for (int i = 0; i < result.Length; i++) result[i] = Instance(i);
                return result;
            }
        }

        void SetFirst(Material m)
        {
            if (m_Materials.Length == 0) m_Materials = new Material[1];
            m_Materials[0] = m;
        }

        Material Instance(int i)
        {
            Material m = m_Materials[i];
            if (m == null || m_Instances.Contains(m)) return m;
            Material copy = new Material(m) { name = m.name + " (Instance)" };
            m_Instances.Add(copy);
            m_Materials[i] = copy;
            return copy;
        }
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer { }

    public sealed class Light : Behaviour
    {
        Color m_Color = Color.white;

        public Color color { get { return m_Color; } set { m_Color = value; } }
    }

    public sealed class Projector : Behaviour
    {
        float m_NearClipPlane = 0.1f;
        float m_FarClipPlane = 100f;
        bool m_Orthographic;
        float m_OrthographicSize = 2f;
        int m_IgnoreLayers;
        Material m_Material;

        public float nearClipPlane { get { return m_NearClipPlane; } set { m_NearClipPlane = value; } }
        public float farClipPlane { get { return m_FarClipPlane; } set { m_FarClipPlane = value; } }
        public bool orthographic { get { return m_Orthographic; } set { m_Orthographic = value; } }
        public float orthographicSize { get { return m_OrthographicSize; } set { m_OrthographicSize = value; } }
        public int ignoreLayers { get { return m_IgnoreLayers; } set { m_IgnoreLayers = value; } }
        public Material material { get { return m_Material; } set { m_Material = value; } }
    }

    public sealed class TextMesh : Component
    {
        string m_Text = "";

        public string text { get { return m_Text; } set { m_Text = value; } }
    }
}
