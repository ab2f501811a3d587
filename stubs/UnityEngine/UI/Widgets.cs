// Stand-in for Unity's UnityEngine.UI components (engine stand-in; no Unity code): Graphic, Image, RawImage, Text, Button, InputField, ScrollRect, RectMask2D.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Host;

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        Color m_Color = Color.white;
        bool m_RaycastTarget = true;

        public virtual Color color { get { return m_Color; } set { m_Color = value; } }
        public virtual bool raycastTarget { get { return m_RaycastTarget; } set { m_RaycastTarget = value; } }
        public RectTransform rectTransform { get { return transform as RectTransform; } }
        public Canvas canvas { get { return GetComponentInParent<Canvas>(); } }
    }

    public abstract class MaskableGraphic : Graphic
    {
        bool m_Maskable = true;
        public bool maskable { get { return m_Maskable; } set { m_Maskable = value; } }
    }

    public class Image : MaskableGraphic
    {
        Sprite m_Sprite;
        float m_FillAmount = 1f;

        public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
        public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp01(value); } }
    }

    public class RawImage : MaskableGraphic
    {
        Texture m_Texture;
        Rect m_UVRect = new Rect(0f, 0f, 1f, 1f);

        public Texture texture { get { return m_Texture; } set { m_Texture = value; } }
        public Rect uvRect { get { return m_UVRect; } set { m_UVRect = value; } }
    }

    public class Text : MaskableGraphic
    {
        string m_Text = "";

        public virtual string text { get { return m_Text; } set { m_Text = value ?? ""; } }
    }

    public class Selectable : UIBehaviour
    {
        bool m_Interactable = true;
        public bool interactable { get { return m_Interactable; } set { m_Interactable = value; } }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        public class ButtonClickedEvent : UnityEvent { }

        [NonSerialized] ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick { get { return m_OnClick; } set { m_OnClick = value; } }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left || !IsActive() || !interactable) return;
            m_OnClick.Invoke();
        }
    }

    public class InputField : Selectable
    {
        string m_Text = "";

        public string text { get { return m_Text; } set { m_Text = value ?? ""; } }
    }

    public class RectMask2D : UIBehaviour
    {
    }

    // Dragging moves the content inside the view (clamped to it) and reports the normalized position.
    public class ScrollRect : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        public class ScrollRectEvent : UnityEvent<Vector2> { }

        RectTransform m_Content;
        RectTransform m_Viewport;
        bool m_Horizontal = true;
        bool m_Vertical = true;
        [NonSerialized] ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();

        public RectTransform content { get { return m_Content; } set { m_Content = value; } }
        public RectTransform viewport { get { return m_Viewport; } set { m_Viewport = value; } }
        public bool horizontal { get { return m_Horizontal; } set { m_Horizontal = value; } }
        public bool vertical { get { return m_Vertical; } set { m_Vertical = value; } }
        public ScrollRectEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }

        RectTransform View { get { return m_Viewport != null ? m_Viewport : transform as RectTransform; } }

        public Vector2 normalizedPosition
        {
            get
            {
                Rect view, content;
                if (m_Content == null || !UIGeometry.ScreenRect(View, out view) || !UIGeometry.ScreenRect(m_Content, out content)) return Vector2.zero;
                float w = content.width - view.width, h = content.height - view.height;
                return new Vector2(w > 0f ? (view.xMin - content.xMin) / w : 0f, h > 0f ? (view.yMin - content.yMin) / h : 0f);
            }
        }

        public virtual void OnBeginDrag(PointerEventData eventData) { }
        public virtual void OnEndDrag(PointerEventData eventData) { }

        public virtual void OnDrag(PointerEventData eventData)
        {
            Rect view, content;
            if (m_Content == null || !IsActive() || !UIGeometry.ScreenRect(View, out view) || !UIGeometry.ScreenRect(m_Content, out content)) return;
            float dx = m_Horizontal ? Clamp(eventData.delta.x, content.xMin, content.xMax, view.xMin, view.xMax) : 0f;
            float dy = m_Vertical ? Clamp(eventData.delta.y, content.yMin, content.yMax, view.yMin, view.yMax) : 0f;
            if (dx == 0f && dy == 0f) return;
            // Screen pixels to the content's parent units.
            Vector2 a, b;
            RectTransform parent = m_Content.parent as RectTransform;
            if (parent == null || !UIGeometry.ScreenToLocal(parent, Vector2.zero, out a) || !UIGeometry.ScreenToLocal(parent, new Vector2(dx, dy), out b)) return;
            m_Content.anchoredPosition = m_Content.anchoredPosition + (b - a);
            m_OnValueChanged.Invoke(normalizedPosition);
        }

        // The move that keeps the content covering the view (or inside it when smaller).
        static float Clamp(float d, float cMin, float cMax, float vMin, float vMax)
        {
            float lo, hi;
            if (cMax - cMin >= vMax - vMin) { lo = vMax - cMax; hi = vMin - cMin; }
            else { lo = vMin - cMin; hi = vMax - cMax; }
            return Math.Max(Math.Min(d, Math.Max(hi, 0f)), Math.Min(lo, 0f));
        }
    }
}
