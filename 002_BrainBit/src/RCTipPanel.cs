using System;
using UnityEngine;

/// <summary>
/// The tip page opened by UIManager.ShowTip: the TipData's text with the buttons of its type
/// (Confirm: OK; Cancle: cancel; BuyCancel: buy and cancel). A button closes the page, then calls
/// its callback with the button's GameObject.
/// </summary>
public class RCTipPanel : UIBoxBase
{
    private UIText mTxtContent;
    private UIButton mBtnConfirm;
    private UIText mTxtConfirm;
    private UIButton mBtnCancel;
    private TipData mTipData;
    private Action<GameObject> mOnConfirm;
    private Action<GameObject> mOnCancel;

    protected override void OnCreate()
    {
        mTxtContent = GetElement<UIText>("Content/Text");
        mBtnConfirm = GetElement<UIButton>("Content/BtnConfirm");
        mBtnConfirm.OnBindEventClick(OnButtonClick);
        mTxtConfirm = GetElement<UIText>("Content/BtnConfirm/Text");
        mBtnCancel = GetElement<UIButton>("Content/BtnCancel");
        mBtnCancel.OnBindEventClick(OnButtonClick);
    }

    public override void SetStateData(object data, UIBoxBase prePanel = null)
    {
        mTipData = data as TipData;
        if (mTipData == null)
        {
            return;
        }
        mTxtContent.SetText(mTipData.Content);
        switch (mTipData.type)
        {
            case EnumDataDef.TipType.Confirm:
                mTxtConfirm.SetText("确定");
                mBtnConfirm.Show();
                mBtnCancel.Hide();
                break;
            case EnumDataDef.TipType.Cancle:
                mBtnConfirm.Hide();
                mBtnCancel.Show();
                break;
            case EnumDataDef.TipType.BuyCancel:
                mTxtConfirm.SetText("购买");
                mBtnConfirm.Show();
                mBtnCancel.Show();
                break;
        }
    }

    public void SetCallBack(Action<GameObject> onConfirm, Action<GameObject> onCancel)
    {
        mOnConfirm = onConfirm;
        mOnCancel = onCancel;
    }

    /// <summary>
    /// The page is closed before the callback runs, so that the callback may open another tip.
    /// </summary>
    protected override void OnButtonClick(GameObject go)
    {
        Action<GameObject> callBack = go == mBtnConfirm.gameObject ? mOnConfirm : mOnCancel;
        mOnConfirm = null;
        mOnCancel = null;
        Hide();
        if (callBack != null)
        {
            callBack(go);
        }
    }
}
