/*
 * Each time the object is enabled, rewinds any position and alpha tween to its start. The tween is
 * re-enabled with factor 0, and the transform or Image is set to the tween's from value, so the
 * first shown frame is already the start state.
 */
using UnityEngine;
using UnityEngine.UI;
using UGUI;

public class ResetTweenScript : MonoBehaviour
{
    private Tween3DPosition tweenPos;
    private Tween3DScale tweenScale;
    private UITweenAlpha tweenAlpha;
    private void OnEnable()
    {
        if (tweenPos == null)
        {
            tweenPos = GetComponent<Tween3DPosition>();
        }
        if (tweenPos != null)
        {
            tweenPos.enabled = true;
            tweenPos.tweenFactor = 0;
            transform.localPosition = tweenPos.from;
        }
        if (tweenAlpha == null)
        {
            tweenAlpha = GetComponent<UITweenAlpha>();
        }
        if (tweenAlpha != null)
        {
            tweenAlpha.enabled = true;
            tweenAlpha.tweenFactor = 0;
            // Requires an Image on this object; the colour is forced to white with the tween's
            // starting alpha.
            transform.GetComponent<Image>().color = new Color(1,1,1,tweenAlpha.from);
        }
    }
}
