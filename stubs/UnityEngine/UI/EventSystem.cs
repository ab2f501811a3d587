// Stand-in for Unity's UnityEngine.EventSystems (engine stand-in; no Unity code): event data, handler interfaces, EventTrigger, the UI raycast.
using System;
using System.Collections.Generic;
using UnityEngine.Host;
using UnityEngine.UI;

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
    }

    public interface IEventSystemHandler { }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }

    public class BaseEventData
    {
        /// <summary>
        /// The event system argument is dropped in this stub, while Unity's BaseEventData keeps it.
        /// </summary>
        public BaseEventData(EventSystem eventSystem) { }
    }

    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }

        public GameObject pointerEnter { get; set; }
        public GameObject pointerPress { get; set; }
        public GameObject pointerDrag { get; set; }
        public RaycastResult pointerCurrentRaycast { get; set; }
        public RaycastResult pointerPressRaycast { get; set; }
        public bool eligibleForClick { get; set; }
        public Vector2 position { get; set; }
        public Vector2 pressPosition { get; set; }
        public bool dragging { get; set; }
        public Camera pressEventCamera { get { return pointerPressRaycast.m_EventCamera; } }
    }

    /// <summary>
    /// This stub carries only the object, depth, sorting order and camera. Unity's RaycastResult
    /// also has distance, module, index and world position, and gets the camera through
    /// module.eventCamera.
    /// </summary>
    public struct RaycastResult
    {
        public GameObject gameObject { get; set; }
        public int depth;
        public int sortingOrder;
        internal Camera m_EventCamera;
    }

    public class EventSystem : UIBehaviour
    {
        static EventSystem s_Current;
        int m_DragThreshold = 10;

        // Scenes are not written, so the first use creates the scene's EventSystem, kept across scene loads.
        public static EventSystem current
        {
            // Unity's getter neither searches for nor creates an EventSystem. It returns the one
            // that last became current, or null when there is none.
            get
            {
                if (s_Current == null) s_Current = FindObjectOfType<EventSystem>();
                if (s_Current == null)
                {
                    GameObject go = new GameObject("EventSystem");
                    s_Current = go.AddComponent<EventSystem>();
                    DontDestroyOnLoad(go);
                }
                return s_Current;
            }
            set { s_Current = value; }
        }

        public int pixelDragThreshold { get { return m_DragThreshold; } set { m_DragThreshold = value; } }

        // UI elements under eventData.position, topmost first.
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            UIEvents.Raycast(eventData.position, raycastResults);
        }
    }

    public class EventTrigger : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler, IPointerUpHandler,
        IPointerClickHandler, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        /// <summary>
        /// Every handler here has an empty body, so no trigger entries ever run. Unity's
        /// EventTrigger calls the callbacks registered for the matching event type.
        /// </summary>
        public virtual void OnPointerEnter(PointerEventData eventData) { }
        public virtual void OnPointerExit(PointerEventData eventData) { }
        public virtual void OnPointerDown(PointerEventData eventData) { }
        public virtual void OnPointerUp(PointerEventData eventData) { }
        public virtual void OnPointerClick(PointerEventData eventData) { }
        public virtual void OnBeginDrag(PointerEventData eventData) { }
        public virtual void OnDrag(PointerEventData eventData) { }
        public virtual void OnEndDrag(PointerEventData eventData) { }
    }

    // Unity's ExecuteEvents and GraphicRaycaster, as far as the stand-in needs them.
    internal static class UIEvents
    {
        internal struct Entry
        {
            public GameObject go;
            public int depth, sorting;
            public bool world, hasClip;
            public Rect clip;
            public Camera camera;
        }

        static bool Eligible(Component c)
        {
            Behaviour b = c as Behaviour;
            return b != null ? b.isActiveAndEnabled : c.gameObject.activeInHierarchy;
        }

        internal static List<T> Handlers<T>(GameObject go) where T : class
        {
            List<T> list = new List<T>();
            if (go == null) return list;
            foreach (Component c in go.GetComponents<Component>())
                if (c is T h && Eligible(c)) list.Add(h);
            return list;
        }

        // The object itself or its nearest parent that has a T handler.
        internal static GameObject GetEventHandler<T>(GameObject go) where T : class
        {
            for (Transform t = go == null ? null : go.transform; t != null; t = t.parent)
                if (Handlers<T>(t.gameObject).Count > 0) return t.gameObject;
            return null;
        }

        internal static bool Execute<T>(GameObject go, PointerEventData data, Action<T, PointerEventData> call) where T : class
        {
            List<T> handlers = Handlers<T>(go);
            foreach (T h in handlers)
            {
                try { call(h, data); }
                catch (Exception e) { Debug.LogException(e); }
            }
            return handlers.Count > 0;
        }

        internal static GameObject ExecuteHierarchy<T>(GameObject go, PointerEventData data, Action<T, PointerEventData> call) where T : class
        {
            GameObject handler = GetEventHandler<T>(go);
            if (handler != null) Execute(handler, data, call);
            return handler;
        }

        // Every active object in drawing order (later = drawn on top within the same canvas sorting order).
        internal static List<Entry> DrawList()
        {
            List<Entry> list = new List<Entry>();
            foreach (GameObject root in Engine.Roots())
                Visit(root.transform, new Entry(), list);
            return list;
        }

        static void Visit(Transform t, Entry e, List<Entry> list)
        {
            GameObject go = t.gameObject;
            if (!go.activeSelf) return;
            Canvas canvas = go.GetComponent<Canvas>();
            if (canvas != null && canvas.enabled)
            {
                e.sorting = canvas.sortingOrder;
                e.world = canvas.renderMode == RenderMode.WorldSpace;
                e.camera = canvas.renderMode == RenderMode.ScreenSpaceOverlay ? null : canvas.worldCamera;
            }
            RectMask2D mask = go.GetComponent<RectMask2D>();
            Rect r;
            if (mask != null && mask.enabled && UIGeometry.ScreenRect(t as RectTransform, out r))
            {
                e.clip = e.hasClip ? Intersect(e.clip, r) : r;
                e.hasClip = true;
            }
            e.go = go;
            e.depth = list.Count;
            list.Add(e);
            foreach (Transform c in t.m_Children.ToArray()) Visit(c, e, list);
        }

        static Rect Intersect(Rect a, Rect b)
        {
            float x0 = Math.Max(a.xMin, b.xMin), y0 = Math.Max(a.yMin, b.yMin);
            float x1 = Math.Min(a.xMax, b.xMax), y1 = Math.Min(a.yMax, b.yMax);
            return new Rect(x0, y0, Math.Max(0f, x1 - x0), Math.Max(0f, y1 - y0));
        }

        // A Graphic with raycastTarget is hit as in Unity; an element without any Graphic is hit when it
        // has a pointer handler itself (a layout may leave out the Image under a button).
        static bool Hittable(GameObject go)
        {
            bool graphic = false;
            foreach (Graphic g in go.GetComponents<Graphic>())
            {
                graphic = true;
                if (g.enabled && g.raycastTarget) return true;
            }
            return !graphic && Handlers<IEventSystemHandler>(go).Count > 0;
        }

        internal static void Raycast(Vector2 position, List<RaycastResult> results)
        {
            foreach (Entry e in DrawList())
            {
                RectTransform rt = e.go.transform as RectTransform;
                Rect r;
                // Elements under a world-space canvas are never hit in this stub, while Unity's
                // GraphicRaycaster also tests world-space canvases through their event camera.
                if (rt == null || e.world || !UIGeometry.ScreenRect(rt, out r)) continue;
                if (!r.Contains(position) || (e.hasClip && !e.clip.Contains(position)) || !Hittable(e.go)) continue;
                results.Add(new RaycastResult
                {
                    gameObject = e.go, depth = e.depth, sortingOrder = e.sorting, m_EventCamera = e.camera
                });
            }
            results.Sort((a, b) => a.sortingOrder != b.sortingOrder ? b.sortingOrder.CompareTo(a.sortingOrder) : b.depth.CompareTo(a.depth));
        }
    }
}
