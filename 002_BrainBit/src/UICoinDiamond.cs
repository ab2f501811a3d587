/*
 * Shows the counts of props 20004 and 20005 in two text fields. It fills them on show and fills
 * them again whenever the UI logic notifies it with player data. It registers for those
 * notifications on show and unregisters on hide.
 */
using UnityEngine;

public class UICoinDiamond : UIElement, IUpdateInfo {

    private UIText mTxtCoin, mTxtDiamond;
    private RCPlayerData pd;

    public UICoinDiamond()
    {
    }

    protected override void OnCreate()
    {
        mTxtCoin = GetElement<UIText>("Coin/Text");
        mTxtDiamond = GetElement<UIText>("Diamond/Text");
    }

    protected override void OnShow()
    {
        base.OnShow();
        SingletonNoMono<RCUILogic>.Instance.RegisterNotify(this);
        pd = RCPlayerData.Instance;
        mTxtCoin.SetText(pd.GetPropNum(20004).ToString());
        mTxtDiamond.SetText(pd.GetPropNum(20005).ToString());
    }

    protected override void OnHide()
    {
        base.OnHide();
        SingletonNoMono<RCUILogic>.Instance.UnregisterNotify(this);
    }

    public void UpdatePlayerInfo(RCPlayerData pd)
    {
        // Notifications that arrive before OnCreate has found the text fields are ignored.
        if(mTxtCoin == null){
            return;
        }
        if(mTxtDiamond == null){
            return;
        }

        mTxtCoin.SetText(pd.GetPropNum(20004).ToString());
        mTxtDiamond.SetText(pd.GetPropNum(20005).ToString());
    }
}
