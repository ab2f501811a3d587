using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// A button: the EventSystem's press, release and click on this object call the bound handlers
/// with this GameObject. While pressed it shrinks a little unless NeedAnimate is off.
/// </summary>
public class UIButton : UIElement, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler
{
    public bool NeedAnimate = true;
    // The click sound; nothing in the game plays it yet.
    public EAudio_UIBtn mDefaultAudio = EAudio_UIBtn.Button;

    private const float PressScale = 0.9f;

    private Action<GameObject> mOnClick;
    private Action<GameObject> mOnDown;
    private Action<GameObject> mOnUp;
    private Image mImage;
    private bool mIsPressed;
    private Vector3 mNormalScale;

    public void OnBindEventClick(Action<GameObject> handler)
    {
        mOnClick = handler;
    }

    public void OnBindEventDown(Action<GameObject> handler)
    {
        mOnDown = handler;
    }

    public void OnBindEventUp(Action<GameObject> handler)
    {
        mOnUp = handler;
    }

    public void SetSprit(Sprite sprite)
    {
        GetImage().sprite = sprite;
    }

    public void SetColor(Color color)
    {
        GetImage().color = color;
    }

    private Image GetImage()
    {
        if (mImage == null)
        {
            mImage = GetComponent<Image>();
            if (mImage == null)
            {
                mImage = gameObject.AddComponent<Image>();
            }
        }
        return mImage;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (NeedAnimate && !mIsPressed)
        {
            mIsPressed = true;
            mNormalScale = transform.localScale;
            transform.localScale = mNormalScale * PressScale;
        }
        if (mOnDown != null)
        {
            mOnDown(gameObject);
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        Release();
        if (mOnUp != null)
        {
            mOnUp(gameObject);
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (mOnClick != null)
        {
            mOnClick(gameObject);
        }
    }

    // A button hidden while pressed gets no release, so it returns to its size here.
    private void OnDisable()
    {
        Release();
    }

    private void Release()
    {
        if (mIsPressed)
        {
            mIsPressed = false;
            transform.localScale = mNormalScale;
        }
    }
}
