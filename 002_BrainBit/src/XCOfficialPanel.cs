using UnityEngine;

/// <summary>
/// The official account page shown after a round; its close button hides it.
/// </summary>
public class XCOfficialPanel : UIBoxBase
{
    private UIButton mBtnClose;

    protected override void OnCreate()
    {
        mBtnClose = GetElement<UIButton>("Content/BtnClose");
        mBtnClose.OnBindEventClick(OnButtonClick);
    }

    protected override void OnButtonClick(GameObject go)
    {
        if (go == mBtnClose.gameObject)
        {
            Hide();
        }
    }
}
