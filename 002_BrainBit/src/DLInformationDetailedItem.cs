/*
 * Works as a hold-to-reveal item. Pressing the "Mark" button shows the MaskTip image and hides the
 * button's first child, and releasing it reverses this. The tip starts hidden, and each show makes
 * the button's first child visible again.
 */
using UnityEngine;
using UnityEngine.UI;
using SEGBase;

public class DLInformationDetailedItem : UIElement
{
    UIImage MaskTip;
    UIButton mBtnMask;
    UIText Name;
    UIText Num;


    protected override void OnCreate()
    {
        mBtnMask = GetElement<UIButton>("Mark");
        mBtnMask.OnBindEventUp( ButtonUp );
        mBtnMask.OnBindEventDown( ButtonDown );
        Name = GetElement<UIText>("Name");
        Num = GetElement<UIText>("Num");
        MaskTip = GetElement<UIImage>("MaskTip");
        MaskTip.Hide();
    }

    public void InitDetail(int id)
    {

    }

    void ButtonDown(GameObject go)
    {
        MaskTip.Show();
        mBtnMask.transform.GetChild(0).gameObject.SetActive(false);
    }

    void ButtonUp(GameObject go)
    {
        MaskTip.Hide();
        mBtnMask.transform.GetChild(0).gameObject.SetActive(true);
    }

    protected override void OnShow()
    {
        base.OnShow();
        // Restores the child in case the item was hidden while the button was held down.
        mBtnMask.transform.GetChild(0).gameObject.SetActive(true);
    }
    protected override void OnHide()
    {
        base.OnHide();
    }

}
