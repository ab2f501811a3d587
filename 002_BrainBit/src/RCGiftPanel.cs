/*
 * Presents one gift pack from the DLGiftData config and grants its items. Setdata picks the entry,
 * hides the close button for type 4, and Controll_data lays out and skins the panel. Layout uses
 * the entry's pPosType as an index into paired position and size arrays, while SystemCaller
 * switches choose button art, overlays, hint look and content offset. A buy press on a non-type-4
 * gift sets sureClick, and Update then runs SureButtonClick at once or after a delay, depending on
 * PackageType. Type 4 gifts are claimed on the press itself and can be chained through a list of
 * gift indices. Purchase results arrive through the IPurchase callbacks, registered in OnShow and
 * unregistered in OnHide.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RCGiftPanel : UIBoxBase, IPurchase
{
    private UIButton mBtnClose;
    private UIButton mBtnBuy;
    private const string COMMONPATH = "Image/RCat/RCCommon/{0}";
    private const string GIFTPATH = "Image/RCat/RCGiftPanel/{0}";
    /// <summary>
    /// Set by a non-type-4 buy press and consumed by Update, which clears it when SureButtonClick
    /// runs.
    /// </summary>
    private bool sureClick = false;
    /// <summary>
    /// Unscaled seconds since the buy press, compared against packageTime when PackageType is 1.
    /// </summary>
    private float buyTime = 0f;
    private float packageTime = 0f;
    /// <summary>
    /// Config key of the gift on screen. Every handler reads DLGiftData through it, so it must be
    /// set by Setdata before any button is pressed.
    /// </summary>
    private int mGiftIndex;
    private Action<bool> mAction;
    /// <summary>
    /// Guards SureButtonClick for gifts whose spill is non-zero, so repeat confirms do nothing
    /// until a purchase callback, show or hide clears it.
    /// </summary>
    private bool mIsPay = false;
    private UIImage mBG;
    private UIImage mHint;
    private UIImage mTitle;
    private UIImage mPropImg;
    private UIImage mBtnHalf;
    private UIImage mBtnFull;
    private UIImage mBuyImg;
    private RectTransform mRectTransBG;
    private RectTransform mRectTransTitle;
    private RectTransform mRectTransProp;
    private RectTransform mRectTransHint;
    private RectTransform mRectTransBuy;
    private RectTransform mRectTransClose;
    private RectTransform mRectTransHalf;
    private RectTransform mRectTransFull;
    private Transform mContent;

    private UIText mNum1;
    private UIText mNum2;
    private UIText mNum3;
    private UIText mNum4;
    private UIText mNum5;


    private Vector3 BigGiftPos = Vector3.zero;
    private Vector3 SmallGiftPos = new Vector3(0f, -30f, 0f);
    /// <summary>
    /// Each layout array holds two entries, indexed by pPosType, so that value must be 0 or 1.
    /// </summary>
    private Vector3[] mPosBG = new Vector3[] {
        new Vector3(0f, 88f, 0f),
        new Vector3(0f, 88f, 0f)
    };
    private Vector3[] mPosTitle = new Vector3[] {
        new Vector3(0f, 61f, 0f),
        new Vector3(0f, -206f, 0f)
    };
    private Vector3[] mPosProp = new Vector3[] {
        new Vector3(4f, -262f, 0f),
        new Vector3(0f, 210f, 0f)
    };
    private Vector3[] mPosHint = new Vector3[] {
        new Vector3(-10f, -249f, 0f),
        new Vector3(-20f, -249f, 0f),
    };
    private Vector3[] mPosBuy = new Vector3[] {
        new Vector3(0f, -524f, 0f),
        new Vector3(0f, -436f, 0f)
    };
    private Vector3[] mPosClose = new Vector3[] {
        new Vector3(289f, 453f, 0f),
        new Vector3(289f, 453f, 0f)
    };
    /// <summary>
    /// Close-button anchors packed as (minX, minY, maxX, maxY). Layout 0 anchors to the parent's
    /// centre and layout 1 to its top-right corner.
    /// </summary>
    private Vector4[] mAnchorClose = new Vector4[] {
        new Vector4(0.5f,0.5f, 0.5f, 0.5f),
        new Vector4(1f, 1f, 1f, 1f)
    };
    private float[] mHeightHalf = new float[] {
        990f, 1450f
    };
    private float[] mHeightFull = new float[] {
        1288f, 1940f
    };
    /// <summary>
    /// Gift indices still waiting in a type-4 chain. Setdata(List) stores the caller's list and
    /// removes each index as it is shown.
    /// </summary>
    private List<int> x_list = new List<int>();

    protected override void OnCreate()
    {
        mContent = transform.Find("Content");
        mBtnClose = GetElement<UIButton>("Content/Gift/BtnClose");
        mBtnClose.OnBindEventClick(OnButtonClick);
        mBtnBuy = GetElement<UIButton>("Content/Gift/Buy/BtnBuy");
        mBtnBuy.OnBindEventClick(OnButtonClick);
        mBG = GetElement<UIImage>("Content/Gift");
        mHint = GetElement<UIImage>("Content/Gift/Hint");
        mTitle = GetElement<UIImage>("Content/Gift/Title");
        mPropImg = GetElement<UIImage>("Content/Gift/PropImg");
        mBtnHalf = GetElement<UIImage>("Content/Gift/Buy/BtnBuy/BtnHalf");
        mBtnFull = GetElement<UIImage>("Content/Gift/Buy/BtnBuy/BtnFull");
        mBuyImg = GetElement<UIImage>("Content/Gift/Buy/BtnBuy/BuyImg");

        mNum1 = GetElement<UIText>("Num1");
        mNum2 = GetElement<UIText>("Num2");
        mNum3 = GetElement<UIText>("Num3");
        mNum4 = GetElement<UIText>("Num4");
        mNum5 = GetElement<UIText>("Num5");

        mRectTransBG = mBG.GetComponent<RectTransform>();
        mRectTransTitle = mTitle.GetComponent<RectTransform>();
        mRectTransProp = mPropImg.GetComponent<RectTransform>();
        mRectTransHint = mHint.GetComponent<RectTransform>();
        mRectTransBuy = mBtnBuy.transform.parent.GetComponent<RectTransform>();
        mRectTransClose = mBtnClose.GetComponent<RectTransform>();
        mRectTransHalf = mBtnHalf.GetComponent<RectTransform>();
        mRectTransFull = mBtnFull.GetComponent<RectTransform>();
    }

    protected override void OnShow()
    {
        base.OnShow();

        PurchaseManager.Instance.RegisterNotify(this);
        sureClick = false;
        buyTime = 0f;
        packageTime = SingletonNoMono<SystemCaller>.Instance.PackageDelayTime();
        mIsPay = false;

        // Gameplay pauses in the main game scene or during the activity game, while OnHide resumes
        // through GameResumeSpecial on every hide.
        if (Application.loadedLevelName == "GameScreen" || MonoSingleton<ActivityOnlineCtl>.Instance.pIsGame)
        {
            TimeManager.Instance.GamePause();
        }

        // The five text fields are refreshed from the activity controller on every show.
        mNum1.SetText(MonoSingleton<ActivityOnlineCtl>.Instance.AddCharsFirst);
        mNum2.SetText(MonoSingleton<ActivityOnlineCtl>.Instance.AddCharsSecond);
        mNum3.SetText(MonoSingleton<ActivityOnlineCtl>.Instance.AddCharsThird);
        mNum4.SetText(MonoSingleton<ActivityOnlineCtl>.Instance.AddCharsFourth);
        mNum5.SetText(MonoSingleton<ActivityOnlineCtl>.Instance.AddCharsFifth);
    }

    protected override void OnHide()
    {
        base.OnHide();

        PurchaseManager.Instance.UnRegisterNotify(this);
        sureClick = false;
        buyTime = 0f;
        mIsPay = false;

        TimeManager.Instance.GameResumeSpecial();
    }

    public void Setdata(int index, Action<bool> _saction = null)
    {
        Debug.Log("index="+index);
        // Type 4 gifts hide the close button, so they can only be claimed. Other types report a
        // "showshop" event with the gift's name.
        if (ConfigDataT<DLGiftData>.dataMap[index].type == 4)
        {
            mBtnClose.gameObject.SetActive(false);
        }
        else
        {
            SingletonNoMono<SystemCaller>.Instance.OnEvent("showshop", "Gift", ConfigDataT<DLGiftData>.dataMap[index].name);
            mBtnClose.gameObject.SetActive(true);
        }
        mAction = _saction;
        // mAction is stored before Controll_data runs, because later button handlers read it.
        Controll_data(index);
    }

    private void Controll_data(int index)
    {
        mGiftIndex = index;
        // Example: pPosType 1 places the title at (0,-206), the prop at (0,210) and the buy group
        // at (0,-436), and anchors the close button to the top-right corner.
        int PosType = ConfigDataT<DLGiftData>.dataMap[mGiftIndex].pPosType;
        mRectTransBG.anchoredPosition3D = mPosBG[PosType];
        mRectTransTitle.anchoredPosition3D = mPosTitle[PosType];
        mRectTransProp.anchoredPosition3D = mPosProp[PosType];
        mRectTransBuy.anchoredPosition3D = mPosBuy[PosType];
        mRectTransHint.anchoredPosition3D = mPosHint[PosType];
        mRectTransHalf.sizeDelta = new Vector2(mRectTransHalf.sizeDelta.x, mHeightHalf[PosType]);//小礼包按钮高度 990 大礼包按钮高度 1450
        mRectTransFull.sizeDelta = new Vector2(mRectTransFull.sizeDelta.x, mHeightFull[PosType]);//小礼包按钮高度 1288 大礼包按钮高度 1940
        mRectTransClose.anchorMin = new Vector2(mAnchorClose[PosType].x, mAnchorClose[PosType].y);//关闭按钮
        mRectTransClose.anchorMax = new Vector2(mAnchorClose[PosType].z, mAnchorClose[PosType].w);//关闭按钮
        mRectTransClose.anchoredPosition3D = mPosClose[PosType];
        // Layout 0 uses the gift's own artId as background, while layout 1 shares a single
        // background sprite.
        if (PosType == 0)
        {
            mBG.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(GIFTPATH, ConfigDataT<DLGiftData>.dataMap[mGiftIndex].artId)));
        }
        else
        {
            mBG.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(GIFTPATH, "kjd_1")));
        }
        mTitle.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(GIFTPATH, ConfigDataT<DLGiftData>.dataMap[mGiftIndex].giftTitleId)));
        mPropImg.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(GIFTPATH, ConfigDataT<DLGiftData>.dataMap[mGiftIndex].propId)));
        // Buy_Function values 0, 1 and 2 each select one of three common button-label sprites. Any
        // other value leaves the previous sprite in place.
        if (SingletonNoMono<SystemCaller>.Instance.Buy_Function() == 0)
        {
            mBuyImg.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(COMMONPATH, "ljlq")));
        }
        else if (SingletonNoMono<SystemCaller>.Instance.Buy_Function() == 1)
        {
            mBuyImg.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(COMMONPATH, "ljgm")));
        }
        else if (SingletonNoMono<SystemCaller>.Instance.Buy_Function() == 2)
        {
            mBuyImg.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(COMMONPATH, "ljqg")));
        }
        // ScreenControl chooses which overlay, half or full or none, covers the buy button. Type 4
        // gifts skip this, so the overlays keep whatever state they already had.
        if (ConfigDataT<DLGiftData>.dataMap[mGiftIndex].type != 4)
        {
            if (SingletonNoMono<SystemCaller>.Instance.ScreenControl() == 0)
            {
                mBtnHalf.Hide();
                mBtnFull.Hide();
            }
            else if (SingletonNoMono<SystemCaller>.Instance.ScreenControl() == 1)
            {
                mBtnHalf.Show();
                mBtnFull.Hide();
            }
            else if (SingletonNoMono<SystemCaller>.Instance.ScreenControl() == 2)
            {
                mBtnHalf.Hide();
                mBtnFull.Show();
            }
        }
        string tmpstring = PosType == 0 ? "S_" : "C_";
        // The hint sprite is named from costHintId, for example costHintId 5 gives "lb_5". Only
        // when PublishMentGame is 1 does ShowTipHD_Function also set the hint and close-button
        // alpha and the hint scale.
        if (SingletonNoMono<SystemCaller>.Instance.PublishMentGame() == 1)
        {
            mHint.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(GIFTPATH, "lb_"+ConfigDataT<DLGiftData>.dataMap[mGiftIndex].costHintId)));
            if (SingletonNoMono<SystemCaller>.Instance.ShowTipHD_Function() == 1)
            {
                mHint.gameObject.transform.localScale = new Vector3(1, 1, 1);
                mBtnClose.SetColor(new Color(1f,1f,1f,0.5f));
                mHint.SetColor(new Color(1f, 1f, 1f, 0.5f));
            }
            else if (SingletonNoMono<SystemCaller>.Instance.ShowTipHD_Function() == 0)
            {
                mHint.gameObject.transform.localScale = new Vector3(1, 1, 1);
                mBtnClose.SetColor(new Color(1f, 1f, 1f, 1f));
                mHint.SetColor(new Color(1f, 1f, 1f, 1f));

            }
            else if (SingletonNoMono<SystemCaller>.Instance.ShowTipHD_Function() == 2)
            {
                mBtnClose.SetColor(new Color(1f, 1f, 1f, 1f));
                mHint.SetColor(new Color(1f, 1f, 1f, 1f));
                mHint.gameObject.transform.localScale = new Vector3(1.5f, 1.5f, 1f);
            }
        }
        else
        {
            mHint.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(GIFTPATH, "lb_"+ConfigDataT<DLGiftData>.dataMap[mGiftIndex].costHintId)));
        }
        // ShowTip_Function 0 hides the hint for normal gifts. Type 4 always hides it and forces
        // the "ljlq" label, overriding the Buy_Function choice above.
        if (ConfigDataT<DLGiftData>.dataMap[mGiftIndex].type !=4)
        {
            mHint.Show();
            if (SingletonNoMono<SystemCaller>.Instance.ShowTip_Function() == 0)
            {
                mHint.Hide();
            }
            else
            {
                mHint.Show();
            }
        }
        else
        {
            mHint.Hide();
            mBuyImg.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(COMMONPATH, "ljlq")));
        }
        // PackageType 0 keeps the content at the origin, and any other value shifts it 30 units
        // down.
        if (SingletonNoMono<SystemCaller>.Instance.PackageType() == 0)
        {
            mContent.localPosition = BigGiftPos;
        }
        else
        {
            mContent.localPosition = SmallGiftPos;
        }
    }
    protected override void OnButtonClick(GameObject go)
    {
        if (go == mBtnClose.gameObject)
        {
            SingletonNoMono<SystemCaller>.Instance.OnEvent("3", ConfigDataT<DLGiftData>.dataMap[mGiftIndex].name, "2");
            Hide();
            // When PaymentForCancel is 1, closing also goes through CancelButtonClick.
            // mAction(false) runs after Hide, so OnHide has already unregistered and resumed.
            if (SingletonNoMono<SystemCaller>.Instance.PaymentForCancel() == 1)
            {
                CancelButtonClick();
            }
            if (mAction != null)
            {
                mAction(false);
            }
        }
        else if (go == mBtnBuy.gameObject)
        {
            // A normal gift only records the press here, and Update performs the confirmation on a
            // later frame.
            if (ConfigDataT<DLGiftData>.dataMap[mGiftIndex].type != 4)
            {
                SingletonNoMono<SystemCaller>.Instance.OnEvent("3", ConfigDataT<DLGiftData>.dataMap[mGiftIndex].name, "1");
                sureClick = true;
            }
            else
            {
                // Type 4 chain: the current gift is granted and the next queued index is loaded
                // into the same panel. The last press hides the panel before granting, so the
                // completion callback fires after OnHide.
                if (x_list.Count > 0)
                {
                    PaymentSuccess();
                    Setdata(x_list, mAction);
                }
                else
                {
                    Hide();
                    PaymentSuccess();
                }
            }
        }
    }
    private void Update()
    {
        if (sureClick)
        {
            buyTime += Time.unscaledDeltaTime;
            // PackageType 1 waits until the accumulated time reaches packageTime, for example a
            // 1.5 s delay fires on the first frame at or past 1.5 s. PackageType 0 fires on the
            // first frame after the press. For any other value neither branch runs.
            if (buyTime >= packageTime && SingletonNoMono<SystemCaller>.Instance.PackageType() == 1)
            {
                sureClick = false;
                SureButtonClick();
            }
            else if (SingletonNoMono<SystemCaller>.Instance.PackageType() == 0)
            {
                sureClick = false;
                SureButtonClick();
            }
        }
    }
    private void pay()
    {
        // Adds every getItem entry to the player data directly, without any reward UI.
        Dictionary<int, int> cell = ConfigDataT<DLGiftData>.dataMap[mGiftIndex].getItem;
        RCPlayerData temp = RCPlayerData.Instance;
        List<int> x_infoList = new List<int>();
        foreach (KeyValuePair<int, int> key in cell)
        {
            temp.AddAll(key.Key, key.Value);
        }
    }
    void SureButtonClick()
    {
        // spill 0 grants the items at once. Otherwise only the first confirm sets mIsPay, and
        // later confirms return until a purchase callback or a hide clears it.
        if (ConfigDataT<DLGiftData>.dataMap[mGiftIndex].spill == 0)
        {
            pay();
        }
        else
        {
            if (mIsPay)
            {
                return;
            }
            mIsPay = true;
        }
    }

    void CancelButtonClick()
    {
        int index = mGiftIndex;
        // Only gift 206 does anything on cancel: it places an order for item type 6. Every other
        // gift falls through the default.
        switch (index)
        {
            case 206:
                {
                    PurchaseManager.Instance.OrderItem(6);
                    break;
                }
            default:
                {
                    break;
                }
        }
    }

    public void onPurchaseSuccessed(int type)
    {
        // Every result clears the in-flight flag. Items are granted only for purchase type 6 while
        // gift 206 is on screen.
        mIsPay = false;
        if (type == 6 && mGiftIndex == 206)
        {
            SingletonNoMono<SystemCaller>.Instance.PackageBuy_Click();
            Hide();

            if (mGiftIndex == 215)
            {
                RCPlayerData.Instance.SetShopLimit(ConfigDataT<DLGiftData>.dataMap[mGiftIndex].searchID);
            }

            PaymentSuccess();
        }
    }

    public void onPurchaseFailed()
    {
        mIsPay = false;
    }

    private void PaymentSuccess()
    {
        Debug.Log("Payment GiftIndex=" + mGiftIndex);

        // The first key of getItem decides the route. A prop goes through PropGetWithUI_WithData,
        // and otherwise each item is added here and, outside the activity game, the first item
        // becomes the in-game model.
        Dictionary<int, int> cell = ConfigDataT<DLGiftData>.dataMap[mGiftIndex].getItem;
        RCPlayerData temp = RCPlayerData.Instance;
        if (temp.IsPropInfo(temp.FirstKey(cell)))
        {
            PropGetWithUI_WithData();
        }
        else
        {
            List<int> x_infoList = new List<int>();
            foreach (KeyValuePair<int, int> key in cell)
            {
                temp.AddAll(key.Key, key.Value);
                x_infoList.Add(key.Key);
            }

            if (!MonoSingleton<ActivityOnlineCtl>.Instance.pIsGame)
            {
                // getItem must be non-empty on this path, because the first collected key is read
                // directly.
                temp.pInGameModelName = x_infoList[0];
            }
            // The updated player data is pushed to RCUILogic after all items are added.
            SingletonNoMono<RCUILogic>.Instance.SetPlayerData(temp);
        }
    }
    private void PropGetWithUI_WithData()
    {
        Dictionary<int, int> cell = ConfigDataT<DLGiftData>.dataMap[mGiftIndex].getItem;
        RCPlayerData temp = RCPlayerData.Instance;
        foreach (KeyValuePair<int, int> key in cell)
        {
            temp.AddAll(key.Key, key.Value);
        }

        SingletonNoMono<RCUILogic>.Instance.SetPlayerData(temp);

        // The completion callback is passed on only when no gifts remain queued. A normal gift
        // opens a reward panel that carries it, while a type 4 gift invokes it at once with true.
        // Mid-chain, type 4 gifts show nothing and normal gifts show a reward panel without the
        // callback.
        if (mAction != null && x_list != null && x_list.Count == 0)
        {
            if (ConfigDataT<DLGiftData>.dataMap[mGiftIndex].type != 4)
            {
                ShowRCGetPanel showRCGetPanel = new ShowRCGetPanel();
                showRCGetPanel.Init(cell, string.Empty, "Title", null, mAction);
            }
            else
            {
                if (mAction != null)
                    mAction(true);
            }
        }
        else if (ConfigDataT<DLGiftData>.dataMap[mGiftIndex].type != 4)
        {
            ShowRCGetPanel showRCGetPanel = new ShowRCGetPanel();
            showRCGetPanel.Init(cell, string.Empty, "Title");
        }
    }
    public void Setdata(List<int> index, Action<bool> _saction = null)
    {
        // Both branches do the same thing: show the first index, then remove it. Example: [12, 15]
        // shows 12 and leaves [15]. The next type-4 press grants 12 and shows 15, emptying the
        // list, and the press after that hides the panel and grants 15. An empty list shows
        // nothing.
        x_list = index;
        if (x_list.Count == 1 && x_list.Count != 0)
        {
            Setdata(x_list[0], _saction);
            x_list.Remove(x_list[0]);
        }
        else if (x_list.Count >= 1)
        {
            int tempIndex = x_list[0];
            Setdata(tempIndex, _saction);
            x_list.Remove(x_list[0]);
        }
    }
}
