/*
 * A UI element with no setup of its own; showing and hiding just defer to UIElement.
 */
using UnityEngine;
using UnityEngine.UI;

public class DLInformationSkinHeadItem : UIElement
{
    protected override void OnCreate()
    {
    }

    protected override void OnShow()
    {
        base.OnShow();
    }

    protected override void OnHide()
    {
        base.OnHide();
    }
}
