/*
 * Empty panel whose show and hide steps only defer to the base class.
 */
using UnityEngine;
using UnityEngine.UI;

public class RCGoldmemberPanel : UIBoxBase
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

    private void Update()
    {
    }
}
