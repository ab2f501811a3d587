/*
 * Shows a panel that scales in each time it is shown. Clicking its close button plays a second
 * scale tween on Content, and that tween's finish callback hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UGUI;


public class SLGTeach : UIElement
{
    private UIButton mBtnClose;

    UITweenScale mInAni;
    UITweenScale mOutAni;

    public SLGTeach()
        : base()
    {


    }
    protected override void OnCreate()
    {
        mBtnClose = GetElement<UIButton>("Content/BtnClose");
        mBtnClose.OnBindEventClick(OnButtonClick);

        // Expects Content to carry at least two UITweenScale components, in this order: the first
        // is the in-animation and the second the out-animation.
        mInAni = transform.Find("Content").GetComponents<UITweenScale>()[0];
        mOutAni = transform.Find("Content").GetComponents<UITweenScale>()[1];
        mOutAni.enabled = false;
        mOutAni.AddOnFinished(HidePanel);
    }

    private void HidePanel(UITweenerBase ui)
    {
        Hide();
    }

    protected override void OnShow()
    {
        base.OnShow();
        mInAni.enabled = true;
        mInAni.ResetToBeginning();
        // The out-tween stays disabled until the close button is clicked, so only that click leads
        // to the hide.
        mOutAni.enabled = false;
    }


    private void OnButtonClick(GameObject go)
    {
        if (go == mBtnClose.gameObject)
        {
            mOutAni.enabled = true;
            mOutAni.ResetToBeginning();
        }
    }

}
