// Stand-in for Unity's touch input module (engine stand-in; no Unity code): the player's pointer, delivered as EventSystem pointer events.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.Host
{
    // One finger on the 1280x720 screen (pixels, origin bottom-left), or a press on a named UI element.
    public static class Pointer
    {
        static PointerEventData s_Data;

        // ---- a named element -------------------------------------------------------------------

        /// <summary>Down, Up, then Click on the active element whose path ends with <paramref name="path"/>.</summary>
        public static bool Click(string path)
        {
            GameObject go = Find(path);
            if (go == null) return false;
            PointerEventData data = Press(go);
            UIEvents.ExecuteHierarchy<IPointerUpHandler>(go, data, (h, e) => h.OnPointerUp(e));
            UIEvents.ExecuteHierarchy<IPointerClickHandler>(go, data, (h, e) => h.OnPointerClick(e));
            return true;
        }

        public static bool Down(string path)
        {
            GameObject go = Find(path);
            if (go == null) return false;
            Press(go);
            return true;
        }

        public static bool Up(string path)
        {
            GameObject go = Find(path);
            if (go == null) return false;
            UIEvents.ExecuteHierarchy<IPointerUpHandler>(go, DataAt(go), (h, e) => h.OnPointerUp(e));
            return true;
        }

        static PointerEventData Press(GameObject go)
        {
            PointerEventData data = DataAt(go);
            GameObject pressed = UIEvents.ExecuteHierarchy<IPointerDownHandler>(go, data, (h, e) => h.OnPointerDown(e));
            data.pointerPress = pressed != null ? pressed : UIEvents.GetEventHandler<IPointerClickHandler>(go);
            return data;
        }

        // Event data for a press at the centre of the element.
        static PointerEventData DataAt(GameObject go)
        {
            Vector2 pos = Vector2.zero;
            Rect r;
            if (UIGeometry.ScreenRect(go.transform as RectTransform, out r)) pos = r.center;
            Camera cam = null;
            foreach (UIEvents.Entry e in UIEvents.DrawList())
                if (e.go == go) cam = e.camera;
            RaycastResult hit = new RaycastResult { gameObject = go, m_EventCamera = cam };
            return new PointerEventData(EventSystem.current)
            {
                position = pos, pressPosition = pos, pointerCurrentRaycast = hit, pointerPressRaycast = hit,
                eligibleForClick = true
            };
        }

        // The active object whose path ends with the given path (whole names; "(Clone)" suffixes ignored);
        // of several, a UI object before others, then the one drawn on top.
        static GameObject Find(string path)
        {
            string[] want = path.Trim().Trim('/').Split('/');
            if (want.Length == 0 || want[0].Length == 0) return null;
            GameObject best = null;
            bool bestUI = false;
            int bestSorting = 0;
            foreach (UIEvents.Entry e in UIEvents.DrawList())
            {
                if (!Matches(e.go.transform, want)) continue;
                bool ui = e.go.transform is RectTransform;
                if (best != null && (bestUI && !ui || bestUI == ui && bestSorting > e.sorting)) continue;
                best = e.go;
                bestUI = ui;
                bestSorting = e.sorting;
            }
            return best;
        }

        static bool Matches(Transform t, string[] want)
        {
            for (int i = want.Length - 1; i >= 0; i--, t = t.parent)
                if (t == null || Bare(t.name) != Bare(want[i])) return false;
            return true;
        }

        static string Bare(string name)
        {
            while (name.EndsWith("(Clone)")) name = name.Substring(0, name.Length - 7).TrimEnd();
            return name;
        }

        // ---- the finger ------------------------------------------------------------------------

        public static void Touch(float x, float y)
        {
            if (s_Data != null) Release();
            Vector2 pos = new Vector2(x, y);
            InputState.ClearTouch();
            InputState.SetTouch(pos, TouchPhase.Began);
            RaycastResult hit = TopHit(pos);
            PointerEventData data = new PointerEventData(EventSystem.current)
            {
                position = pos, pressPosition = pos, pointerCurrentRaycast = hit, pointerPressRaycast = hit,
                eligibleForClick = true
            };
            s_Data = data;
            GameObject over = hit.gameObject;
            EnterExit(data, over);
            // On a press, only the down handler runs here. Unity's touch module also sends an
            // initialize-potential-drag event to the drag handler and keeps a click count, and
            // this stub does neither.
            GameObject pressed = UIEvents.ExecuteHierarchy<IPointerDownHandler>(over, data, (h, e) => h.OnPointerDown(e));
            data.pointerPress = pressed != null ? pressed : UIEvents.GetEventHandler<IPointerClickHandler>(over);
            data.pointerDrag = UIEvents.GetEventHandler<IDragHandler>(over);
        }

        public static void Drag(float x, float y)
        {
            if (s_Data == null) { Touch(x, y); return; }
            PointerEventData data = s_Data;
            Vector2 pos = new Vector2(x, y);
            InputState.SetTouch(pos, TouchPhase.Moved);
            data.position = pos;
            data.pointerCurrentRaycast = TopHit(pos);
            EnterExit(data, data.pointerCurrentRaycast.gameObject);
            if (data.pointerDrag == null) return;
            if (!data.dragging)
            {
                float threshold = EventSystem.current.pixelDragThreshold;
                if ((pos - data.pressPosition).sqrMagnitude < threshold * threshold) return;
                UIEvents.Execute<IBeginDragHandler>(data.pointerDrag, data, (h, e) => h.OnBeginDrag(e));
                data.dragging = true;
            }
            // A drag taken by another object than the pressed one cancels the press.
            if (data.pointerPress != data.pointerDrag)
            {
                UIEvents.Execute<IPointerUpHandler>(data.pointerPress, data, (h, e) => h.OnPointerUp(e));
                data.eligibleForClick = false;
                data.pointerPress = null;
            }
            UIEvents.Execute<IDragHandler>(data.pointerDrag, data, (h, e) => h.OnDrag(e));
        }

        public static void Release()
        {
            PointerEventData data = s_Data;
            if (data == null) return;
            s_Data = null;
            InputState.SetTouch(data.position, TouchPhase.Ended);
            data.pointerCurrentRaycast = TopHit(data.position);
            UIEvents.Execute<IPointerUpHandler>(data.pointerPress, data, (h, e) => h.OnPointerUp(e));
            GameObject clickHandler = UIEvents.GetEventHandler<IPointerClickHandler>(data.pointerCurrentRaycast.gameObject);
            if (data.pointerPress != null && data.pointerPress == clickHandler && data.eligibleForClick)
                UIEvents.Execute<IPointerClickHandler>(data.pointerPress, data, (h, e) => h.OnPointerClick(e));
            // No drop event is sent before the drag ends, unlike Unity's touch module, which runs
            // IDropHandler up the hierarchy under the finger when a drag is released.
            if (data.pointerDrag != null && data.dragging)
                UIEvents.Execute<IEndDragHandler>(data.pointerDrag, data, (h, e) => h.OnEndDrag(e));
            data.eligibleForClick = false;
            data.pointerPress = null;
            data.dragging = false;
            data.pointerDrag = null;
            EnterExit(data, null);
        }

        static RaycastResult TopHit(Vector2 pos)
        {
            List<RaycastResult> hits = new List<RaycastResult>();
            UIEvents.Raycast(pos, hits);
            return hits.Count > 0 ? hits[0] : new RaycastResult();
        }

        // Exit to the old target and its parents, enter to the new one and its parents, below their common parent.
        static void EnterExit(PointerEventData data, GameObject target)
        {
            GameObject old = data.pointerEnter;
            if (old == target) return;
            List<GameObject> newChain = new List<GameObject>();
            for (Transform t = target == null ? null : target.transform; t != null; t = t.parent) newChain.Add(t.gameObject);
            GameObject common = null;
            for (Transform t = old == null ? null : old.transform; t != null; t = t.parent)
            {
                if (newChain.Contains(t.gameObject)) { common = t.gameObject; break; }
                UIEvents.Execute<IPointerExitHandler>(t.gameObject, data, (h, e) => h.OnPointerExit(e));
            }
            data.pointerEnter = target;
            foreach (GameObject go in newChain)
            {
                if (go == common) break;
                UIEvents.Execute<IPointerEnterHandler>(go, data, (h, e) => h.OnPointerEnter(e));
            }
        }
    }
}
