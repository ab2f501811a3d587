// Stand-in for Unity's RectTransform, RectTransformUtility and Canvas (engine stand-in; no Unity code): UI rects on a 1280x720 screen.
using System;

namespace UnityEngine
{
    // The rect data (anchors, pivot, sizeDelta, anchoredPosition) is the truth; localPosition is kept equal to
    // the anchor reference point plus anchoredPosition. When game code moves the transform itself
    // (localPosition, position, SetParent), the next sync takes anchoredPosition back from localPosition.
    // A RectTransform with no RectTransform above it (a page root) covers the whole screen.
    public sealed class RectTransform : Transform
    {
        public enum Edge { Left = 0, Right = 1, Top = 2, Bottom = 3 }

        Vector2 m_AnchorMin = new Vector2(0.5f, 0.5f);
        Vector2 m_AnchorMax = new Vector2(0.5f, 0.5f);
        Vector2 m_Pivot = new Vector2(0.5f, 0.5f);
        Vector2 m_SizeDelta = new Vector2(100f, 100f);
        Vector2 m_AnchoredPosition;
        Vector3 m_Pushed;          // the localPosition that matches the rect data (copied with a clone)
        bool m_HasPushed;          // false until the first sync, which takes anchoredPosition from localPosition

        RectTransform() { }

        public Vector2 anchorMin { get { return m_AnchorMin; } set { Changing(); m_AnchorMin = value; Changed(); } }
        public Vector2 anchorMax { get { return m_AnchorMax; } set { Changing(); m_AnchorMax = value; Changed(); } }
        public Vector2 pivot { get { return m_Pivot; } set { Changing(); m_Pivot = value; Changed(); } }
        public Vector2 sizeDelta { get { return m_SizeDelta; } set { Changing(); m_SizeDelta = value; Changed(); } }

        public Vector2 anchoredPosition
        {
            get { Sync(); return m_AnchoredPosition; }
            set { Changing(); m_AnchoredPosition = value; Changed(); }
        }
        public Vector3 anchoredPosition3D
        {
            get { Vector2 p = anchoredPosition; return new Vector3(p.x, p.y, m_LocalPosition.z); }
            set
            {
                Changing();
                m_AnchoredPosition = new Vector2(value.x, value.y);
                m_LocalPosition = new Vector3(m_LocalPosition.x, m_LocalPosition.y, value.z);
                Changed();
            }
        }

        // The rect in local space, relative to the pivot.
        public Rect rect
        {
            get
            {
                Vector2 size = Size();
                return new Rect(-m_Pivot.x * size.x, -m_Pivot.y * size.y, size.x, size.y);
            }
        }

        public void SetInsetAndSizeFromParentEdge(Edge edge, float inset, float size)
        {
            int axis = (edge == Edge.Top || edge == Edge.Bottom) ? 1 : 0;
            bool end = edge == Edge.Top || edge == Edge.Right;
            float anchor = end ? 1f : 0f;
            Changing();
            m_AnchorMin = With(m_AnchorMin, axis, anchor);
            m_AnchorMax = With(m_AnchorMax, axis, anchor);
            m_SizeDelta = With(m_SizeDelta, axis, size);
            float p = axis == 0 ? m_Pivot.x : m_Pivot.y;
            m_AnchoredPosition = With(m_AnchoredPosition, axis, end ? -inset - size * (1f - p) : inset + size * p);
            Changed();
        }

        // Corners in world space: bottom-left, top-left, top-right, bottom-right.
        public void GetWorldCorners(Vector3[] fourCornersArray)
        {
            if (fourCornersArray == null || fourCornersArray.Length < 4)
            {
                Debug.LogError("Calling GetWorldCorners with an array that is null or has less than 4 elements.");
                return;
            }
            GetLocalCorners(fourCornersArray);
            for (int i = 0; i < 4; i++) fourCornersArray[i] = TransformPoint(fourCornersArray[i]);
        }

        public void GetLocalCorners(Vector3[] fourCornersArray)
        {
            Sync();
            Rect r = rect;
            fourCornersArray[0] = new Vector3(r.xMin, r.yMin, 0f);
            fourCornersArray[1] = new Vector3(r.xMin, r.yMax, 0f);
            fourCornersArray[2] = new Vector3(r.xMax, r.yMax, 0f);
            fourCornersArray[3] = new Vector3(r.xMax, r.yMin, 0f);
        }

        // ---- engine side ------------------------------------------------------------------------

        internal override void EngineUpdate(float dt) { Sync(); }

        internal bool IsRoot
        {
            get
            {
                for (Transform t = m_Parent; t != null; t = t.m_Parent)
                    if (t is RectTransform) return false;
                return true;
            }
        }

        static Vector2 With(Vector2 v, int axis, float value)
        {
            if (axis == 0) v.x = value; else v.y = value;
            return v;
        }

        Vector2 Size()
        {
            if (IsRoot) return new Vector2(Screen.width, Screen.height);
            Vector2 parent = ParentRect().size;
            return new Vector2(parent.x * (m_AnchorMax.x - m_AnchorMin.x) + m_SizeDelta.x,
                               parent.y * (m_AnchorMax.y - m_AnchorMin.y) + m_SizeDelta.y);
        }

        // A plain Transform between RectTransforms counts as an empty rect at its origin.
        Rect ParentRect()
        {
            RectTransform p = m_Parent as RectTransform;
            return p != null ? p.rect : new Rect(0f, 0f, 0f, 0f);
        }

        Vector2 AnchorReference()
        {
            Rect r = ParentRect();
            float ax = m_AnchorMin.x + (m_AnchorMax.x - m_AnchorMin.x) * m_Pivot.x;
            float ay = m_AnchorMin.y + (m_AnchorMax.y - m_AnchorMin.y) * m_Pivot.y;
            return new Vector2(r.x + r.width * ax, r.y + r.height * ay);
        }

        // Takes anchoredPosition from localPosition, which game code moved since the last sync.
        void Pull()
        {
            Vector2 reference = AnchorReference();
            m_AnchoredPosition = new Vector2(m_LocalPosition.x - reference.x, m_LocalPosition.y - reference.y);
            m_Pushed = m_LocalPosition;
            m_HasPushed = true;
        }

        // Puts localPosition where the rect data says.
        void Push()
        {
            if (IsRoot) return;
            Vector2 reference = AnchorReference();
            m_LocalPosition = new Vector3(reference.x + m_AnchoredPosition.x, reference.y + m_AnchoredPosition.y, m_LocalPosition.z);
            m_Pushed = m_LocalPosition;
            m_HasPushed = true;
        }

        internal void Sync()
        {
            if (IsRoot) return;
            if (!m_HasPushed || !m_LocalPosition.Equals(m_Pushed)) Pull();
            else Push();
        }

        // Before a change of rect data: settle this rect and the rects below it against the current sizes.
        void Changing() { Walk(this, true); }
        // After it: the rects below follow the new size.
        void Changed() { Walk(this, false); }

        static void Walk(Transform t, bool before)
        {
            if (t is RectTransform rt)
            {
                if (before) rt.Sync();
                else rt.Push();
            }
            foreach (Transform c in t.m_Children) Walk(c, before);
        }
    }

    public enum RenderMode { ScreenSpaceOverlay = 0, ScreenSpaceCamera = 1, WorldSpace = 2 }

    public sealed class Canvas : Behaviour
    {
        RenderMode m_RenderMode = RenderMode.ScreenSpaceOverlay;
        Camera m_Camera;
        int m_SortingOrder;

        public RenderMode renderMode { get { return m_RenderMode; } set { m_RenderMode = value; } }
        public Camera worldCamera { get { return m_Camera; } set { m_Camera = value; } }
        public int sortingOrder { get { return m_SortingOrder; } set { m_SortingOrder = value; } }
        public int renderOrder { get { return m_SortingOrder; } }
    }

    public static class RectTransformUtility
    {
        // Works on the stand-in's screen rects (UI.Geometry), so the result lies in the rect's plane and
        // follows the finger exactly whatever the camera; the camera argument is accepted as in Unity.
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            worldPoint = Vector3.zero;
            Vector2 local;
            if (!Host.UIGeometry.ScreenToLocal(rect, screenPoint, out local)) return false;
            worldPoint = rect.TransformPoint(new Vector3(local.x, local.y, 0f));
            return true;
        }
    }
}

namespace UnityEngine.Host
{
    // Where UI elements lie on the 1280x720 screen (origin bottom-left, as Unity's screen space).
    // Rotation is ignored; scale and positions count.
    public static class UIGeometry
    {
        // The screen point of the transform's local origin and the screen size of one local unit.
        static bool Frame(Transform t, out Vector2 origin, out Vector2 scale)
        {
            origin = Vector2.zero;
            scale = Vector2.one;
            RectTransform rt = t as RectTransform;
            if (rt != null && rt.IsRoot)
            {
                Vector2 p = rt.pivot;
                origin = new Vector2(p.x * Screen.width, p.y * Screen.height);
                return true;
            }
            if (t.m_Parent == null) return false;
            if (rt != null) rt.Sync();
            Vector2 po, ps;
            if (!Frame(t.m_Parent, out po, out ps)) return false;
            Vector3 lp = t.m_LocalPosition, ls = t.m_LocalScale;
            origin = new Vector2(po.x + ps.x * lp.x, po.y + ps.y * lp.y);
            scale = new Vector2(ps.x * ls.x, ps.y * ls.y);
            return true;
        }

        /// <summary>The element's rect in screen pixels; false for a transform outside any UI.</summary>
        public static bool ScreenRect(RectTransform rt, out Rect screen)
        {
            screen = new Rect(0f, 0f, 0f, 0f);
            Vector2 o, s;
            if (rt == null || !Frame(rt, out o, out s)) return false;
            Rect r = rt.rect;
            float x0 = o.x + s.x * r.xMin, x1 = o.x + s.x * r.xMax;
            float y0 = o.y + s.y * r.yMin, y1 = o.y + s.y * r.yMax;
            screen = new Rect(Math.Min(x0, x1), Math.Min(y0, y1), Math.Abs(x1 - x0), Math.Abs(y1 - y0));
            return true;
        }

        internal static bool ScreenToLocal(RectTransform rt, Vector2 screenPoint, out Vector2 local)
        {
            local = Vector2.zero;
            Vector2 o, s;
            if (rt == null || !Frame(rt, out o, out s) || s.x == 0f || s.y == 0f) return false;
            local = new Vector2((screenPoint.x - o.x) / s.x, (screenPoint.y - o.y) / s.y);
            return true;
        }
    }
}
