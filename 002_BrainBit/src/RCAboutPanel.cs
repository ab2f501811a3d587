/*
 * About panel that reads its text from SystemCaller.AboutInfo every time it is shown; the close
 * button only hides it.
 */
using UnityEngine;
using JaldeLio.UI;

public class RCAboutPanel : UIBoxBase
{
    UIButton mBtnClose;
    UIText mContent;

    protected override void OnCreate()
    {
        mBtnClose = GetElement<UIButton>("BtnClose");
        mBtnClose.OnBindEventClick(OnButtonClick);
        mContent = GetElement<UIText>("Content/Text");
    }

    protected override void OnShow()
    {
        base.OnShow();
        mContent.SetText(SingletonNoMono<SystemCaller>.Instance.AboutInfo());
    }
    protected override void OnButtonClick(GameObject go)
    {
        if (go == mBtnClose.gameObject)
        {
            Hide();
        }
    }
}
