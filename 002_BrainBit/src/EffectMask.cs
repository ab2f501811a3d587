/*
 * Clips every renderer under this object to the world rectangle of a RectMask2D, so effects placed
 * inside a scroll view disappear outside its viewport. Init sets each child renderer's
 * sortingOrder one above orderLayer and collects its material instances. SetListener writes the
 * mask's corners into each collected material at once, then again on every scroll change, until
 * ReleaseListener detaches it. Init must run before SetListener, because SetListener uses the
 * ScrollRect that Init stores.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 特效遮罩(ScrollView全局遮罩)
/// 1.需指定RectMask2D和ScrollRect
/// 2.需要注册监听和释放监听事件
/// </summary>
public class EffectMask : MonoBehaviour
{
    private RectMask2D mMask2D;
    private ScrollRect mScrollRect;
    /// <summary>
    /// Stops SetClip from being added to onValueChanged twice, and stops it from being removed when
    /// it was never added.
    /// </summary>
    private bool mIsSet;
    private List<Material> mMaterial = new List<Material>();

    public void Init(RectMask2D mask2D, ScrollRect scrollRect, int orderLayer)
    {
        var renderers = GetComponentsInChildren<Renderer>();
        for (var i = 0; i < renderers.Length; i++)
        {
            renderers[i].sortingOrder = orderLayer + 1;
            mMaterial.AddRange(renderers[i].materials);
        }
        
        mMask2D = mask2D;
        mScrollRect = scrollRect;
    }
    
    public void SetListener()
    {
        if (!mIsSet)
        {
            mIsSet = true;
            // onValueChanged fires only when the view scrolls, so the clip is applied once by hand
            // here. The Vector2 argument is not used.
            SetClip(Vector2.zero);
            mScrollRect.onValueChanged.AddListener(SetClip);
        }
    }

    public void ReleaseListener()
    {
        if (mIsSet)
        {
            mIsSet = false;
            mScrollRect.onValueChanged.RemoveListener(SetClip);
        }
    }
    
    private void SetClip(Vector2 value)
    {
        if (mMask2D == null)
        {
            return;
        }

        if (mScrollRect == null)
        {
            return;
        }
        
        Vector3[] corners = new Vector3[4];
        mMask2D.GetComponent<RectTransform>().GetWorldCorners(corners);
        // GetWorldCorners fills corners bottom-left, top-left, top-right, bottom-right, so indices
        // 0 and 2 give (minX, minY, maxX, maxY).
        var clipRegion = new Vector4(corners[0].x, corners[0].y, corners[2].x, corners[2].y);
        
        foreach (var mat in mMaterial)
        {
            mat.SetVector("_ClipRect", clipRegion);
            mat.SetFloat("_UseClipRect", 1);
        }
    }
}
