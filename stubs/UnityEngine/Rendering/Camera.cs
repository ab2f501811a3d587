// Stand-in for Unity's Camera (engine stand-in; no Unity code): settings as data, plus real
// perspective/orthographic projection between world, screen and viewport space.
using System;
using UnityEngine.Host;

namespace UnityEngine
{
    public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3 }

    public class Camera : Behaviour
    {
        float m_FieldOfView = 60f;
        bool m_Orthographic;
        float m_OrthographicSize = 5f;
        float m_NearClipPlane = 0.3f;
        float m_FarClipPlane = 1000f;
        float m_Depth;
        CameraClearFlags m_ClearFlags = CameraClearFlags.Skybox;
        Color m_BackgroundColor = new Color(0.19f, 0.3f, 0.47f, 0f);
        int m_CullingMask = -1;
        RenderTexture m_TargetTexture;
        float m_Aspect = -1f;

        public float fieldOfView { get { return m_FieldOfView; } set { m_FieldOfView = value; } }
        public bool orthographic { get { return m_Orthographic; } set { m_Orthographic = value; } }
        public float orthographicSize { get { return m_OrthographicSize; } set { m_OrthographicSize = value; } }
        public float nearClipPlane { get { return m_NearClipPlane; } set { m_NearClipPlane = value; } }
        public float farClipPlane { get { return m_FarClipPlane; } set { m_FarClipPlane = value; } }
        public float depth { get { return m_Depth; } set { m_Depth = value; } }
        public CameraClearFlags clearFlags { get { return m_ClearFlags; } set { m_ClearFlags = value; } }
        public Color backgroundColor { get { return m_BackgroundColor; } set { m_BackgroundColor = value; } }
        public int cullingMask { get { return m_CullingMask; } set { m_CullingMask = value; } }
        public RenderTexture targetTexture { get { return m_TargetTexture; } set { m_TargetTexture = value; } }

        int pixelWidth { get { return m_TargetTexture != null ? m_TargetTexture.width : Screen.width; } }
        int pixelHeight { get { return m_TargetTexture != null ? m_TargetTexture.height : Screen.height; } }
        public float aspect
        {
            get { return m_Aspect > 0f ? m_Aspect : (float)pixelWidth / Math.Max(1, pixelHeight); }
            set { m_Aspect = value; }
        }

        /// <summary>
        /// Does nothing here; in Unity it makes the camera render with the given shader in place of
        /// the objects' own, matched by the tag.
        /// </summary>
        public void SetReplacementShader(Shader shader, string replacementTag) { }

        // Half extents of the view at camera-space depth z (z is ignored by an orthographic camera).
        void HalfView(float z, out float hx, out float hy)
        {
            hy = m_Orthographic ? m_OrthographicSize : z * (float)Math.Tan(m_FieldOfView * 0.5f * Math.PI / 180.0);
            hx = hy * aspect;
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Transform t = transform;
            Vector3 local = Quaternion.Inverse(t.rotation) * (position - t.position);
            float hx, hy;
            HalfView(local.z, out hx, out hy);
            if (Math.Abs(hy) < 1e-12f) return new Vector3(0.5f, 0.5f, local.z);
            return new Vector3(0.5f + 0.5f * local.x / hx, 0.5f + 0.5f * local.y / hy, local.z);
        }

        Vector3 ViewportToWorldPoint(Vector3 position)
        {
            float hx, hy;
            HalfView(position.z, out hx, out hy);
            Vector3 local = new Vector3((position.x * 2f - 1f) * hx, (position.y * 2f - 1f) * hy, position.z);
            Transform t = transform;
            return t.position + t.rotation * local;
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 v = WorldToViewportPoint(position);
            return new Vector3(v.x * pixelWidth, v.y * pixelHeight, v.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return ViewportToWorldPoint(new Vector3(position.x / pixelWidth, position.y / pixelHeight, position.z));
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 near = ScreenToWorldPoint(new Vector3(position.x, position.y, m_NearClipPlane));
            Vector3 dir = m_Orthographic ? transform.forward : near - transform.position;
            return new Ray(near, dir);
        }
    }
}
