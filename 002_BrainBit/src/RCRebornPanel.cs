/*
 * Countdown panel that pauses the game, sets Time.timeScale to 0 and counts 6 seconds on unscaled
 * time, draining a fill image and scrubbing an effect animation as it goes. When the count runs
 * out or Close is pressed, the second scale tween plays, and its finish handler opens the victory
 * panel. When Update sees SEHGameData's isReborn flag, the same tween plays, but its finish
 * handler hides the panel and eases time back. mIsActiveAni blocks the buttons and the timeout
 * while that tween runs. While shown, the panel is registered for player-info and purchase
 * notifications.
 */
using UnityEngine;
using UGUI;

public class RCRebornPanel : UIBoxBase, IPurchase, IUpdateInfo
{
    private UIButton mBtnBuy, mBtnSkip, mBtnClose;
    private UIImage mImgFill;
    private UIText mDiamond;
    private UGUI.Tween3DScale[] mUIScale;
    private UGUI.UITweenScale mUITweenScale;

    /// <summary>
    /// mCurCount counts up in unscaled seconds toward mTotalCount, and the panel times out when the
    /// two meet.
    /// </summary>
    private float mCurCount, mTotalCount = 6f;
    private bool mIsBuying;

    private Animation mAniEffect;

    private UIText mTxtBestScore;

    private enum EFinishEvent
    {
        None = 0,
        Continue = 1,
        Finish = 2,
    }

    /// <summary>
    /// Chooses which outcome FinishEvent carries out when the exit tween ends.
    /// </summary>
    private EFinishEvent mTypeEvent;

    private RCPlayerData pd;

    /// <summary>
    /// True from CommonPart until the exit tween reports that it has finished.
    /// </summary>
    private bool mIsActiveAni;

    private UIImage mImgBuy, mImgFree;

    public RCRebornPanel()
    {
    }

    protected override void OnCreate()
    {
        mBtnBuy = GetElement<UIButton>("BuyBtn/ImgBuy");
        mBtnBuy.OnBindEventClick(OnButtonClick);

        mBtnSkip = GetElement<UIButton>("Stone/BtnSkip");
        mBtnSkip.OnBindEventClick(OnButtonClick);

        mBtnClose = GetElement<UIButton>("BtnClose");
        mBtnClose.OnBindEventClick(OnButtonClick);

        mDiamond = GetElement<UIText>("Stone/Case/Diamonds/Text");

        mUIScale = transform.Find("Stone").GetComponentsInChildren<UGUI.Tween3DScale>();
        mUITweenScale = transform.Find("Stone/Case").GetComponent<UGUI.UITweenScale>();
        // The exit tween's handler is added once, here, so FinishEvent runs once per finish.
        mUIScale[1].AddOnFinished(FinishEvent);
        mImgFill = GetElement<UIImage>("BuyBtn/Fill");

        mAniEffect = transform.Find("BuyBtn/EUI_RebornP_01").GetComponent<Animation>();

        mTxtBestScore = GetElement<UIText>("Stone/Case/TxtBestScore");

        mImgBuy = GetElement<UIImage>("BuyBtn/ImgBuy");
        mImgFree = GetElement<UIImage>("BuyBtn/Free");
    }

    private void Update()
    {
        // The flag is read and cleared here, so each time it is set, it starts the continue path
        // once.
        if (SEHGameData.Instance.isReborn)
        {
            Reborn();
            SEHGameData.Instance.isReborn = false;
        }


        if (mCurCount < mTotalCount)
        {
            // Unscaled time keeps the countdown moving while timeScale is 0.
            mCurCount += TimeManager.unscaledDeltaTime;
            
            // a falls from 1 to 0; at 1.5 s of 6, a is 0.75, so the fill shows 75% and the effect
            // animation sits at normalized time 0.25.
            float a = 1f - mCurCount / mTotalCount;
            mImgFill.image.fillAmount = a;
            SetEffectAni(a);

            // Once mCurCount reaches mTotalCount, this branch is not entered again until OnShow
            // resets the count, so the timeout fires at most once per showing.
            if (mCurCount >= mTotalCount && !mIsActiveAni)
            {
                CloseBtnFun();
            }
        }
    }

    protected override void OnShow()
    {
        base.OnShow();
        SingletonNoMono<RCUILogic>.Instance.RegisterNotify(this);
        PurchaseManager.Instance.RegisterNotify(this);
        SingletonNoMono<SystemCaller>.Instance.OnEvent("showshop", "ReBorn", "1");
        pd = RCPlayerData.Instance;
        mDiamond.SetText(pd.GetPropNum(20005).ToString());

        mBtnBuy.enabled = true;
        mBtnBuy.Show();
        // Only the first tween is enabled and restarted; the second is kept for the exit, which
        // CommonPart starts.
        for (int i = 0, iMax = mUIScale.Length; i < iMax; i++)
        {
            mUIScale[i].enabled = false;
        }
        mUIScale[0].enabled = true;
        mUIScale[0].ResetToBeginning();

        mCurCount = 0;
        mIsBuying = false;

        mTypeEvent = EFinishEvent.None;

        TimeManager.Instance.GamePause();

        // Moves the effect's renderers to the "Effect" sorting layer, one order above the panel,
        // so they draw over it.
        SetEffectLayer(mAniEffect.transform.Find("yuandian/set"));
        mIsActiveAni = false;

        DisplayBest();

        mImgFree.Hide();
        mImgBuy.Show();

        Time.timeScale = 0;
    }

    private void SetEffectLayer(Transform node)
    {
        Renderer[] renders = node.GetComponentsInChildren<Renderer>();
        for(int i = 0, iMax = renders.Length; i < iMax; i++)
        {
            renders[i].sortingLayerName = "Effect";
            renders[i].sortingOrder = pSortingOrder + 1;
        }
    }

    private void DisplayBest()
    {
        mTxtBestScore.Hide();
    }

    protected override void OnHide()
    {
        base.OnHide();
        SingletonNoMono<RCUILogic>.Instance.UnregisterNotify(this);
        TimeManager.Instance.GameResumeSpecial();
        PurchaseManager.Instance.UnRegisterNotify(this);
        mAniEffect.transform.gameObject.SetActive(false);

        Time.timeScale = 0;
    }

    /// <summary>
    /// Bound to the second tween. With Finish, levels 0 and 99 open the victory panel as Endless
    /// and other levels open it as Fail; with None, the handler only clears mIsActiveAni.
    /// </summary>
    private void FinishEvent(UGUI.UITweenerBase ui)
    {
        mIsActiveAni = false;
        if (mTypeEvent == EFinishEvent.Finish)
        {
            RCVictoryPanel panel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<RCVictoryPanel>();
            if (panel != null)
            {
                if (pd.pCurSelectLevel == 0 || pd.pCurSelectLevel == 99)
                {
                    panel.SetPanelType(EVictoryType.Endless);
                }
                else
                {
                    panel.SetPanelType(EVictoryType.Fail);
                }
                panel.Show();
            }
            Hide();
        }
        else if (mTypeEvent == EFinishEvent.Continue)
        {
            Hide();
            TimeManager.Instance.SlowCrossNormal();
        }
    }

    protected override void OnButtonClick(GameObject go)
    {
        if(mIsActiveAni)
        {
            return;
        }

        if (go == mBtnBuy.gameObject)
        {
            BuyButtonClick();
        }
        else if (go == mBtnSkip.gameObject)
        {
            // Skip moves the countdown forward 2 s only when at least 2 s remain; at 4.5 of 6 only
            // 1.5 s remain, so Skip does nothing.
            if (mTotalCount - mCurCount >= 2.0f)
            {
                mCurCount += 2.0f;
            }
        }else if(go == mBtnClose.gameObject)
        {
            mTypeEvent = EFinishEvent.Finish;
            
            CloseBtnFun();
        }
    }

    /// <summary>
    /// Called by Update on timeout and by the close button; it starts the exit tween with the
    /// finish outcome.
    /// </summary>
    public void CloseBtnFun()
    {
        mTypeEvent = EFinishEvent.Finish;
        CommonPart();
    }

    private void CheckRebornProp()
    {
        pd = RCPlayerData.Instance;
    }

    private void Reborn()
    {
        mTypeEvent = EFinishEvent.Continue;
        CommonPart();
    }

    public void onPurchaseFailed()
    {
        // The tip's confirm callback opens a reborn panel again.
        UIManager.Instance.ShowTip(DisplayRebornPanel,null, EnumDataDef.TipType.Confirm, "购买失败，请重新购买");
    }

    private void DisplayRebornPanel(GameObject go)
    {
        RCRebornPanel panel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<RCRebornPanel>();
        if (panel != null)
        {
            panel.Show();
        }
    }

    private void SetEffectAni(float value)
    {
        // Runs the effect animation opposite to the fill, so at a fill of 0.75 the animation
        // stands at a quarter of its length.
        mAniEffect["EUI_RebornP_01"].normalizedTime = 1f - value;
    }
    
    /// <summary>
    /// Disables every tween, restarts the exit tween and raises mIsActiveAni, which stops button
    /// clicks and the timeout until FinishEvent runs.
    /// </summary>
    private void CommonPart()
    {
        for (int i = 0, iMax = mUIScale.Length; i < iMax; i++)
        {
            mUIScale[i].enabled = false;
        }
        mUIScale[1].enabled = true;
        mUIScale[1].ResetToBeginning();
        mIsActiveAni = true;
    }

    public void UpdatePlayerInfo(RCPlayerData pd)
    {
        // Reads the count from the player-data singleton, not from the argument.
        mDiamond.SetText(RCPlayerData.Instance.GetPropNum(20005).ToString());
    }


    private void BuyButtonClick()
    {
    }


    public void onPurchaseSuccessed(int type)
    {
    }
}
