/*
 * Drives a tabbed information panel with partner, skill, map, shop and settings pages, each shown
 * by selecting a tab. OnCreate looks up every widget by its hierarchy path and routes all buttons
 * to the single OnButtonClick dispatcher. OnShow sets Time.timeScale to 0, registers with
 * PurchaseManager, builds the partner, skill and shop item lists, and shows the map and a 3D
 * preview of the partner in use. OnHide undoes these steps and pushes the chosen partner back to
 * the main panel and the ride. Shared state lives in RCPlayerData (levels, unlock flags, partner
 * in use), SEHGameData.Instance.dlid (the partner selected in this panel) and Shopid, which
 * onPurchaseSuccessed reads later.
 */
using SQJson;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Implements IPurchase so that PurchaseManager can call onPurchaseSuccessed and onPurchaseFailed.
/// The panel is registered only between OnShow and OnHide.
/// </summary>
public class DLInformationPanel : UIBoxBase, IPurchase
{
    #region 变量
    /// <summary>
    /// Parent node for the map view. The MapGlobal built on it is created once, on the first
    /// OnShow, and then reused.
    /// </summary>
    Transform mapNode;
    MapGlobal mapGlobal;
    UIButton ChangeBtn;
    UICoinDiamond mUICoinDiamond;

    /// <summary>
    /// Player data is captured once when the panel is constructed, and every read and write in this
    /// class goes through this reference.
    /// </summary>
    RCPlayerData pd = RCPlayerData.Instance;
    UIImage Setting;
    UIImage Panel;
    UIButton mBtnSkill;
    UIButton mBtnPartner;
    UIButton mBtnMap;
    UIButton mBtnShop;
    UIButton mBtnSetting;
    UIButton mBtnBack;
    UIButton LowQuality;
    UIButton HighQuality;
    UIButton FreePerspective;
    UIButton LockPerspective;


    #region 伙伴
    GameObject PartnerItem;
    UIText HPText;
    UIButton HPTipBtn;
    UIText HungerText;
    UIButton HungerTipBtn;
    UIText EnergyText;
    UIButton EnergyTipBtn;
    UIText AttackText;
    UIButton AttackTipBtn;
    /// <summary>
    /// Holds one item per partner slot, 0 to 3. Both SEHGameData.Instance.dlid and pd.DLid are used
    /// as indexes into this list.
    /// </summary>
    public List<DLInformationPartnerItem> InformationPartnerList = new List<DLInformationPartnerItem>();
    UIText RoleLevel;
    UIRawImage DLMode;
    RenderIdleUnit mIdleUnitDL;
    /// <summary>
    /// The scale, rotation and position lists are indexed by partner slot in DisPlayRenderIdle.
    /// Each has four entries, so the slot passed there must be 0 to 3.
    /// </summary>
    List<UnityEngine.Vector3> roleScale = new List<Vector3>()
    {
        new Vector3(7f,7f,7f),
        new Vector3(6,6,6),
        new Vector3(4,4,4),
        new Vector3(5f,5f,5f)
    };
    List<UnityEngine.Vector3> roleRoation = new List<Vector3>()
    {
        new Vector3(355,175,0),
        new Vector3(0,150,0),
        new Vector3(0,150,0),
        new Vector3(0,150,0)
    };
    List<UnityEngine.Vector3> rolePos = new List<Vector3>()
    {
        new Vector3(0,0,0),
        new Vector3(0,0,0),
        new Vector3(0,0,0),
        new Vector3(0,0,0)
    };
    public UIButton BuyBtn;
    public UIImage BuyImg;
    UIText hpNum;
    UIText HungerNum;
    #endregion

    #region 商店
    /// <summary>
    /// Last shop or gift id sent to a purchase. onPurchaseSuccessed compares it with the purchase
    /// type so that only the ordered item is granted.
    /// </summary>
    int Shopid;
    GameObject ShopExChangeItem;
    GameObject ShopDItem;
    UIImage ShopExChange;
    UIImage ShopD;
    UIButton ExchangeBtn;
    UIButton DBtn;
    UIButton CoinPuls;
    UIButton DiamondPuls;
    #endregion

    #region 技能
    GameObject SkillItem;
    public List<DLInformationSkillItem> SkillItemList = new List<DLInformationSkillItem>();
    List<DLInformationInteractiveItem> SkillInteractive = new List<DLInformationInteractiveItem>();
    UIText LevelText;
    UIText HurtText;
    UIText DuringText;
    UIText ConsumptionText;
    UIText CD;
    UIText NextLevelText;
    UIText NextHurtText;
    UIText NextDuringText;
    UIText NextConsumptionText;
    UIText NextCD;
    UIText NeedCost;
    UIText SkillDescriptionText;
    UIText SkillName;
    UIText NeedLevel;
    UIButton UpGradeBtn;
    #endregion

    #region 设置
    #endregion

    #endregion

    /// <summary>
    /// Every lookup uses a path relative to this panel, so renaming or moving a node in the prefab
    /// breaks the matching lookup. Template objects are hidden here so that only the clones made by
    /// AddElement are visible.
    /// </summary>
    protected override void OnCreate()
    {
        //tabbar
        mBtnSkill = GetElement<UIButton>("Setting/" + "Skill");
        mBtnSkill.OnBindEventClick(OnButtonClick);

        mBtnPartner = GetElement<UIButton>("Setting/" + "Partner");
        mBtnPartner.OnBindEventClick(OnButtonClick);

        mBtnMap = GetElement<UIButton>("Setting/" + "Map");
        mBtnMap.OnBindEventClick(OnButtonClick);

        mBtnShop = GetElement<UIButton>("Setting/" + "Shop");
        mBtnShop.OnBindEventClick(OnButtonClick);

        mBtnSetting = GetElement<UIButton>("Setting/" + "Setting");
        mBtnSetting.OnBindEventClick(OnButtonClick);
        mBtnBack = GetElement<UIButton>("Back");
        mBtnBack.OnBindEventClick(OnButtonClick);

        Setting = GetElement<UIImage>("Setting");
        Panel = GetElement<UIImage>("Panel");

        #region 伙伴
        // Template for partner heads. InitPartnerItem clones it once per slot.
        PartnerItem = transform.Find("Panel/Partner/PartnerHeadList/PartnerHead").gameObject;
        PartnerItem.gameObject.SetActive(false);

        HPText = GetElement<UIText>("Panel/Partner/Partner/HP/Num");
        HPTipBtn = GetElement<UIButton>("Panel/Partner/Partner/HP/Mark");
        HPTipBtn.OnBindEventClick(OnButtonClick);

        HungerText = GetElement<UIText>("Panel/Partner/Partner/Hunger/Num");
        HungerTipBtn = GetElement<UIButton>("Panel/Partner/Partner/Hunger/Mark");
        HungerTipBtn.OnBindEventClick(OnButtonClick);


        EnergyText = GetElement<UIText>("Panel/Partner/Partner/Energy/Num");
        EnergyTipBtn = GetElement<UIButton>("Panel/Partner/Partner/Energy/Mark");
        EnergyTipBtn.OnBindEventClick(OnButtonClick);

        AttackText = GetElement<UIText>("Panel/Partner/Partner/Attack/Num");
        AttackTipBtn = GetElement<UIButton>("Panel/Partner/Partner/Attack/Mark");
        AttackTipBtn.OnBindEventClick(OnButtonClick);


        RoleLevel = GetElement<UIText>("Panel/Partner/Level/Text");
        #endregion


        #region 技能
        // Template for skill rows. InitSkillItem clones it once per configured skill.
        SkillItem = transform.Find("Panel/Skill/SkillList/Image").gameObject;
        SkillItem.SetActive(false);
        LevelText = GetElement<UIText>("Panel/Skill/CurLevelInformation/Level/Text");
        HurtText = GetElement<UIText>("Panel/Skill/CurLevelInformation/Hurt/Text");
        DuringText = GetElement<UIText>("Panel/Skill/CurLevelInformation/Duration/Text");
        ConsumptionText = GetElement<UIText>("Panel/Skill/CurLevelInformation/Consumption/Text");
        CD = GetElement<UIText>("Panel/Skill/CurLevelInformation/CD/Text");
        NextLevelText = GetElement<UIText>("Panel/Skill/NextLevelInformation/Level/Text");
        NextHurtText = GetElement<UIText>("Panel/Skill/NextLevelInformation/Hurt/Text");
        NextDuringText = GetElement<UIText>("Panel/Skill/NextLevelInformation/Duration/Text");
        NextConsumptionText = GetElement<UIText>("Panel/Skill/NextLevelInformation/Consumption/Text");
        NextCD = GetElement<UIText>("Panel/Skill/NextLevelInformation/CD/Text");
        NeedCost = GetElement<UIText>("Panel/Skill/NextLevelInformation/NeedCost/Text");
        SkillDescriptionText = GetElement<UIText>("Panel/Skill/CurLevelInformation/SkillDescription/Text");
        SkillName = GetElement<UIText>("Panel/Skill/CurLevelInformation/SkillName");
        NeedLevel = GetElement<UIText>("Panel/Skill/NextLevelInformation/NeedLevel/Text");
        UpGradeBtn = GetElement<UIButton>("Panel/Skill/UpGrand");
        UpGradeBtn.OnBindEventClick(OnButtonClick);
        #endregion

        #region 设置
        LowQuality = GetElement<UIButton>("Panel/Setting/SettingBg" + "/quality/Low");
        LowQuality.OnBindEventClick(OnButtonClick);

        HighQuality = GetElement<UIButton>("Panel/Setting/SettingBg" + "/quality/High");
        HighQuality.OnBindEventClick(OnButtonClick);

        FreePerspective = GetElement<UIButton>("Panel/Setting/SettingBg" + "/Perspective/Free");
        FreePerspective.OnBindEventClick(OnButtonClick);

        LockPerspective = GetElement<UIButton>("Panel/Setting/SettingBg" + "/Perspective/Lock");
        LockPerspective.OnBindEventClick(OnButtonClick);
        #endregion

        #region 商店
        ShopExChangeItem = transform.Find("Panel/Shop/ShopExchangelist/Image").gameObject;
        ShopExChangeItem.SetActive(false);
        ShopExChange = GetElement<UIImage>("Panel/Shop/ShopExchangelist");
        ShopDItem = transform.Find("Panel/Shop/ShopDlist/Image").gameObject;
        ShopDItem.SetActive(false);
        ShopD = GetElement<UIImage>("Panel/Shop/ShopDlist");
        // The diamond list starts hidden, so the exchange list is the shop page shown by default.
        ShopD.Hide();

        ExchangeBtn = GetElement<UIButton>("Panel/Shop/ExchangeBtn");
        ExchangeBtn.OnBindEventClick(OnButtonClick);

        DBtn = GetElement<UIButton>("Panel/Shop/Diamond");
        DBtn.OnBindEventClick(OnButtonClick);
        #endregion

        #region 地图
        mapNode = transform.Find("Panel/Map/MapNode");
        ChangeBtn = GetElement<UIButton>("Panel/Map/Change");
        ChangeBtn.OnBindEventClick(OnButtonClick);
        #endregion

        // Raw image that shows the render texture of the partner preview created in
        // DisPlayRenderIdle.
        DLMode = GetElement<UIRawImage>("Panel/Partner/Detailed");

        BuyBtn = GetElement<UIButton>("Panel/Partner/BugBtn");
        BuyBtn.OnBindEventClick(OnButtonClick);
        BuyImg = GetElement<UIImage>("Panel/Partner/BugBtn/Image");

        mUICoinDiamond = GetElement<UICoinDiamond>("UICoinDiamond");
        CoinPuls = GetElement<UIButton>("UICoinDiamond/Coin/Puls");
        CoinPuls.OnBindEventClick(OnButtonClick);
        DiamondPuls = GetElement<UIButton>("UICoinDiamond/Diamond/Puls");
        DiamondPuls.OnBindEventClick(OnButtonClick);
    }
    /// <summary>
    /// Creates the render unit lazily on DLMode and removes the previous model. It then adds model
    /// id at unit scale and overrides its transform with the per-slot values. For example, order 1
    /// gives scale (6,6,6) and rotation (0,150,0), while order 0 gives scale 7 and rotation
    /// (355,175,0).
    /// </summary>
    public void DisPlayRenderIdle(int id, int order)
    {
        if (mIdleUnitDL == null)
        {
            mIdleUnitDL = new RenderIdleUnit(DLMode);
        }
        mIdleUnitDL.ClearIdles(-0.5f);
        mIdleUnitDL.pRenderTexObj.pCameraOrthographicSize = 0.5f;
        var idleAnimator = mIdleUnitDL.AddIdle(id, new UnityEngine.Vector3(1f, 1f, 1f));
        //add rotate
        mIdleUnitDL.pIdleTrans.localScale = roleScale[order];
        mIdleUnitDL.pIdleTrans.localPosition = rolePos[order];
        mIdleUnitDL.pIdleTrans.localEulerAngles = roleRoation[order];
    }
    /// <summary>
    /// Steps run in a fixed order. InitPartnerItem must fill InformationPartnerList before
    /// DisPlayRenderIdle and PartnerUI index into it. The map is created only when mapGlobal is
    /// still null.
    /// </summary>
    protected override void OnShow()
    {
        base.OnShow();
        PurchaseManager.Instance.RegisterNotify(this);
        // Stops time-scaled gameplay while the panel is open. OnHide sets the scale back to 1.
        Time.timeScale = 0;
        ChangeColor(0);
        InitPartnerItem();
        InitSkillItem();
        reflashText(pd.CurSkillid);
        if (mapGlobal == null)
        {
            mapGlobal = MapResource.GetMapGlobal(mapNode);
            mapGlobal.CreateIt();
        }
        initShopDItem();
        initShopExchangeItem();
        mapGlobal.ShowIt(SEHCharacterManager.Instance.pPlayer);
        RoleLevel.SetText(pd.pDLLevel.ToString());
        // The preview shows the partner in use (pd.DLid), not the slot last selected in the panel.
        DisPlayRenderIdle(InformationPartnerList[pd.DLid].Partnerid, pd.DLid);
        BuyImg.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format("Image/DL/DLParnerPanel/{0}", "yx")));
        ChangeUpgradeBtn();
        PartnerUI();
        // Num acts as a one-time flag. On the first show only, the head in slot 1 is moved to
        // sibling position 3 and the head in slot 3 to position 2. This changes the on-screen
        // order only; list indexes stay the same.
        if (RCPlayerData.Instance.Num == 0)
        {
            InformationPartnerList[1].transform.SetSiblingIndex(3);
            InformationPartnerList[3].transform.SetSiblingIndex(2);
            RCPlayerData.Instance.Num = 1;
        }
    }
    /// <summary>
    /// Finds the clicked object by comparing it with each bound button in turn. The tab indexes
    /// passed to ChangeColor (partner 0, skill 1, map 2, shop 3, setting 4) must match the child
    /// order under Setting and Panel.
    /// </summary>
    protected override void OnButtonClick(GameObject go)
    {
        if (go == mBtnShop.gameObject)
        {
            ChangeColor(3);
        }
        else if (go == mBtnPartner.gameObject)
        {
            ChangeColor(0);
        }
        else if (go == mBtnMap.gameObject)
        {
            ChangeColor(2);
        }
        else if (go == mBtnSetting.gameObject)
        {
            ChangeColor(4);
        }
        else if (go == mBtnSkill.gameObject)
        {
            ChangeColor(1);
        }
        else if (go == mBtnBack.gameObject)
        {
            // Hiding the panel runs OnHide, which resumes time and applies the chosen partner.
            Hide();
        }
        else if (go == HighQuality.gameObject || go == LowQuality.gameObject)
        {
            ChangeQuality(go);
        }
        else if (go == FreePerspective.gameObject || go == LockPerspective.gameObject)
        {
            ChangePerspective(go);
        }
        else if (go == UpGradeBtn.gameObject)
        {

            // The upgrade needs four things: the skill's level is below the partner level, the
            // skill's level is below its last configured level, the
            // partner level has reached the skill's LockLevel, and the player holds enough of the
            // cost prop. The cost entry is read at index level - 1 as "type:amount"; for example,
            // at skill level 2 it reads Cost[1].
            if (pd.pDLSkillLevel[pd.CurSkillid - 1] < pd.pDLLevel
                && pd.pDLSkillLevel[pd.CurSkillid - 1] < ConfigDataT<DLSkillData>.dataMap[pd.CurSkillid].Hurt.Count
                && pd.pDLLevel >= ConfigDataT<DLSkillData>.dataMap[pd.CurSkillid].LockLevel
                 && pd.IsPropEnough(int.Parse(ConfigDataT<DLSkillData>.dataMap[pd.CurSkillid].Cost[pd.pDLSkillLevel[pd.CurSkillid - 1] - 1].Split(new char[] { ':' })[0]),
                 int.Parse(ConfigDataT<DLSkillData>.dataMap[pd.CurSkillid].Cost[pd.pDLSkillLevel[pd.CurSkillid - 1] - 1].Split(new char[] { ':' })[1])))
            {
                // Raises the current skill by one level and redraws its current-level and
                // next-level texts.
                pd.pDLSkillLevel[pd.CurSkillid - 1] += 1;
                reflashText(pd.CurSkillid);
                SEHAudioManager.Instance.PlayAudio("obtain", false, true, AudioType.Sound);
            }

            // Runs whether or not the upgrade went through, so the button sprite always matches
            // the new level.
            ChangeUpgradeBtn();
        }

        else if (go == ExchangeBtn.gameObject)
        {
            // The exchange and diamond buttons switch between the two shop lists, keeping exactly
            // one of them visible.
            ShopExChange.Show();
            ShopD.Hide();
        }
        else if (go == DBtn.gameObject)
        {
            ShopExChange.Hide();
            ShopD.Show();
        }
        else if (go == BuyBtn.gameObject)
        {
            // When the ad function reports 1 and slot 2 is selected, only the ad notice "2" is
            // shown and the click ends here.
            if (SingletonNoMono<SystemCaller>.Instance.V_AD_Function() == 1
                && SEHGameData.Instance.dlid == 2)
            {
                SingletonNoMono<SystemCaller>.Instance.DisplayADNotify("2");
                return;
            }
            else
            {
                // pDLList value 1 selects the purchase path, the same case in which
                // PartnerItemClick shows the configured cost image. Config keys are slot + 1, so
                // slot 2 reads DLRoleData key 3.
                if (pd.pDLList[SEHGameData.Instance.dlid] == 1)
                {
                    if (ConfigDataT<DLRoleData>.dataMap[SEHGameData.Instance.dlid + 1].spill == 1)
                    {
                        // When spill is 1, the partner is bought through purchase order 5, and the
                        // unlock happens later in onPurchaseSuccessed type 5. Otherwise the cost
                        // is paid in props right away.
                        PurchaseManager.Instance.OrderItem(5);
                    }
                    else
                    {
                        if (pd.IsPropEnough(ConfigDataT<DLRoleData>.dataMap[SEHGameData.Instance.dlid + 1].CostType, ConfigDataT<DLRoleData>.dataMap[SEHGameData.Instance.dlid + 1].CostNum))
                        {
                            // The unlock uses the item's Partnerid, while the partner in use is
                            // stored as the slot index.
                            pd.SetUnLockDL(InformationPartnerList[SEHGameData.Instance.dlid].Partnerid);
                            BuyImg.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format("Image/DL/DLParnerPanel/{0}", "yx")));
                            pd.DLid = SEHGameData.Instance.dlid;
                            // An analytics event is sent only for slots 1 and 2, with labels "4"
                            // and "3" respectively.
                            if (pd.DLid == 1)
                            {
                                SingletonNoMono<SystemCaller>.Instance.OnEvent("informationPanel", "buyDL", "4");
                            }
                            else if (pd.DLid == 2)
                            {
                                SingletonNoMono<SystemCaller>.Instance.OnEvent("informationPanel", "buyDL", "3");
                            }
                        }
                    }
                }
                else
                {
                    // For a slot outside the purchase path, the click just makes that slot the
                    // partner in use.
                    BuyImg.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format("Image/DL/DLParnerPanel/{0}", "yx")));
                    pd.DLid = SEHGameData.Instance.dlid;
                }
            }

        }
        else if (go == ChangeBtn.gameObject)
        {
            // Clears the points drawn on the map.
            mapGlobal.ClearPoint();
        }
        else if (go == CoinPuls.gameObject)
        {

        }
        else if (go == DiamondPuls.gameObject)
        {
            // The diamond plus button shows the ad notice "6". The coin plus branch above does
            // nothing.
            SingletonNoMono<SystemCaller>.Instance.DisplayADNotify("6");
        }
        else if (go == HPTipBtn.gameObject)
        {
            // Each stat tip button opens a confirm tip with fixed text.
            UIManager.Instance.ShowTip(null, null, EnumDataDef.TipType.Confirm, "生命值为0时死亡，升级可以增加最大生命值。");
        }
        else if (go == HungerTipBtn.gameObject)
        {
            UIManager.Instance.ShowTip(null, null, EnumDataDef.TipType.Confirm, "饥饿值会随时间不断减少，当饥饿值为0时会不断减少生命值，捕食其他动物可以恢复饥饿值。");
        }
        else if (go == EnergyTipBtn.gameObject)
        {
            UIManager.Instance.ShowTip(null, null, EnumDataDef.TipType.Confirm, "攻击和技能使用都会消耗能量值。");
        }
        else if (go == AttackTipBtn.gameObject)
        {
            UIManager.Instance.ShowTip(null, null, EnumDataDef.TipType.Confirm, "基础伤害，等级提升可增加攻击力。");
        }
    }
    /// <summary>
    /// The sprite depends only on whether the current skill's level is below the partner level. It
    /// does not look at the cost, LockLevel or the last configured level.
    /// </summary>
    public void ChangeUpgradeBtn()
    {
        if (pd.pDLSkillLevel[pd.CurSkillid - 1] < pd.pDLLevel)
        {
            UpGradeBtn.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format("Image/DL/DLSkillPanel/{0}", "sj")));
        }
        else
        {
            UpGradeBtn.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format("Image/DL/DLSkillPanel/{0}", "sj_1")));
        }
    }
    /// <summary>
    /// Only the marker (child 0) of each perspective button changes here, so exactly one marker is
    /// shown at a time.
    /// </summary>
    private void ChangePerspective(GameObject go)
    {
        if (go == FreePerspective.gameObject)
        {
            FreePerspective.transform.GetChild(0).gameObject.SetActive(true);
            LockPerspective.transform.GetChild(0).gameObject.SetActive(false);
        }
        else if (go == LockPerspective.gameObject)
        {
            FreePerspective.transform.GetChild(0).gameObject.SetActive(false);
            LockPerspective.transform.GetChild(0).gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Like ChangePerspective, this only toggles the child-0 markers of the two quality buttons.
    /// </summary>
    private void ChangeQuality(GameObject go)
    {
        if (go == LowQuality.gameObject)
        {
            LowQuality.transform.GetChild(0).gameObject.SetActive(true);
            HighQuality.transform.GetChild(0).gameObject.SetActive(false);
        }
        else if (go == HighQuality.gameObject)
        {
            LowQuality.transform.GetChild(0).gameObject.SetActive(false);
            HighQuality.transform.GetChild(0).gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Pairs child i of the tab bar with child i of Panel. The selected index gets its highlight
    /// and its page shown, and all others are hidden. The loop runs over Setting's child count, so
    /// Panel needs at least as many children. For example, settingID 3 shows the shop page.
    /// </summary>
    public void ChangeColor(int settingID)
    {
        for (int i = 0; i < Setting.transform.childCount; i++)
        {
            if (settingID == i)
            {
                Setting.transform.GetChild(i).GetChild(0).gameObject.SetActive(true);
                Panel.transform.GetChild(i).gameObject.SetActive(true);
            }
            else
            {
                Setting.transform.GetChild(i).GetChild(0).gameObject.SetActive(false);
                Panel.transform.GetChild(i).gameObject.SetActive(false);
            }
        }
    }

    #region partner
    /// <summary>
    /// Clears the list and clones four heads named partner0 to partner3. Each head receives its
    /// slot index and the click callback, so list index equals slot.
    /// </summary>
    private void InitPartnerItem()
    {
        InformationPartnerList.Clear();
        DLInformationPartnerItem partnerItem = null;
        for (int i = 0; i < 4; i++)
        {
            partnerItem = AddElement<DLInformationPartnerItem>(PartnerItem, string.Format("partner{0}", i));
            partnerItem.Show();
            partnerItem.initPartner(i);
            partnerItem.PartnerItemClick = PartnerItemClick;
            InformationPartnerList.Add(partnerItem);
        }
    }
    /// <summary>
    /// Stores the selection in SEHGameData, which the buy button and PartnerUI read. The buy sprite
    /// is the configured CostImg (key id+1) when pDLList is 1, "yx" when the slot is already in
    /// use, and "xz" otherwise. Slot 0 has no buy button.
    /// </summary>
    void PartnerItemClick(int id)
    {
        SEHGameData.Instance.dlid = id;
        if (pd.pDLList[id] == 1)
        {
            BuyImg.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format("Image/DL/DLParnerPanel/{0}", ConfigDataT<DLRoleData>.dataMap[id + 1].CostImg)));
        }
        else if (pd.DLid == id)
        {
            BuyImg.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format("Image/DL/DLParnerPanel/{0}", "yx")));
        }
        else
            BuyImg.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format("Image/DL/DLParnerPanel/{0}", "xz")));
        if (id == 0)
        {
            BuyBtn.Hide();
        }
        else
        {
            BuyBtn.Show();
        }
        PartnerUI();
        DisPlayRenderIdle(InformationPartnerList[id].Partnerid, id);
    }
    /// <summary>
    /// Highlights only the selected head. HP shows the player's current HP over MaxHPNum at index
    /// pDLLevel, and attack reads MaxAttackNum the same way, both from config key dlid+1. For
    /// example, slot 1 at level 3 reads key 2, index 3.
    /// </summary>
    private void PartnerUI()
    {
        for (int i = 0; i < InformationPartnerList.Count; i++)
        {
            if (i == SEHGameData.Instance.dlid)
            {
                InformationPartnerList[i].HeadPic.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format("Image/DL/DLParnerPanel/{0}", "tx_1")));
            }
            else
            {
                InformationPartnerList[i].HeadPic.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format("Image/DL/DLParnerPanel/{0}", "tx")));
            }
        }
        HPText.SetText(("" + SEHCharacterManager.Instance.pPlayer.GetCurHp() + "/" + ConfigDataT<DLInformationData>.dataMap[SEHGameData.Instance.dlid + 1].MaxHPNum[pd.pDLLevel]).ToString());
        HungerText.SetText(("" + SEHCharacterManager.Instance.pPlayer.GetCurHunger() + "/" + SEHCharacterManager.Instance.pPlayer.GetCurTotalHunger()).ToString());
        EnergyText.SetText(("" + SEHCharacterManager.Instance.pPlayer.GetCurEnergy() + "/" + SEHCharacterManager.Instance.pPlayer.GetCurTotalEnergy()).ToString());
        AttackText.SetText(ConfigDataT<DLInformationData>.dataMap[SEHGameData.Instance.dlid + 1].MaxAttackNum[pd.pDLLevel].ToString());
    }
    #endregion

    #region skill
    /// <summary>
    /// Clones one row per DLSkillData entry and passes i+1, so skills are taken as ids 1 to N,
    /// where N is the number of entries.
    /// </summary>
    private void InitSkillItem()
    {
        SkillItemList.Clear();
        DLInformationSkillItem skillItem = null;
        for (int i = 0; i < ConfigDataT<DLSkillData>.dataMap.Keys.Count; i++)
        {
            skillItem = AddElement<DLInformationSkillItem>(SkillItem, string.Format("Skill{0}", i));
            skillItem.Show();
            skillItem.initSkill(i + 1);
            SkillItemList.Add(skillItem);
        }
    }

    /// <summary>
    /// Shows the effect of entry id - 11 and hides all others. For example, id 12 shows the effect
    /// at index 1.
    /// </summary>
    void OnInteractiveClick(int id)
    {
        for (int i = 0; i < SkillInteractive.Count; i++)
        {
            if (id - 11 == i)
            {
                SkillInteractive[i].Effect.Show();
            }
            else
            {
                SkillInteractive[i].Effect.Hide();
            }
        }
    }
    #endregion

    #region shop
    /// <summary>
    /// Exchange shop items use ids 1 to 4. The clones are made again on every OnShow.
    /// </summary>
    private void initShopExchangeItem()
    {
        shopItem shopitem = null;

        for (int i = 1; i <= 4; i++)
        {
            shopitem = AddElement<shopItem>(ShopExChangeItem, string.Format("shopItem_{0}", i));
            shopitem.Show();
            shopitem.initShopItem(i);
            shopitem.OnShopItemClick = OnBuyShopItem;
        }
    }
    /// <summary>
    /// Diamond shop items use ids 11 to 14 and share the OnBuyShopItem handler with the exchange
    /// list.
    /// </summary>
    private void initShopDItem()
    {
        shopItem shopitem = null;
        for (int i = 11; i <= 14; i++)
        {
            shopitem = AddElement<shopItem>(ShopDItem, string.Format("shopItem_{0}", i));
            shopitem.Show();
            shopitem.initShopItem(i);
            shopitem.OnShopItemClick = OnBuyShopItem;
        }
    }
    /// <summary>
    /// Stores the gift id in Shopid and places purchase order n for gift ids 1 to 4. Any other id
    /// sets Shopid but orders nothing.
    /// </summary>
    void BuyShopCash(int shopid)
    {
        Shopid = shopid;
        switch (shopid)
        {
            case 1:
                PurchaseManager.Instance.OrderItem(1);
                break;
            case 2:
                PurchaseManager.Instance.OrderItem(2);
                break;
            case 3:
                PurchaseManager.Instance.OrderItem(3);
                break;
            case 4:
                PurchaseManager.Instance.OrderItem(4);
                break;
        }
    }
    /// <summary>
    /// When PublishMentGame() is 1, items with giftid 0 are paid in props and items with another
    /// giftid go to a real purchase through BuyShopCash. Otherwise the item's rewards are granted
    /// without any cost check. The coin sound plays before the cost check.
    /// </summary>
    void OnBuyShopItem(int shopid)
    {
        Shopid = shopid;
        if (SingletonNoMono<SystemCaller>.Instance.PublishMentGame() == 1)
        {
            if (ConfigDataT<DLShopData>.dataMap[shopid].giftid == 0)
            {
                SEHAudioManager.Instance.PlayAudio("coin", false, true, AudioType.Sound);
                if (pd.IsPropEnough(ConfigDataT<DLShopData>.dataMap[shopid].costType, ConfigDataT<DLShopData>.dataMap[shopid].costNum))
                {
                    // Shopid was just set to shopid, so this reads the clicked item's rewards.
                    // Each key/value pair is added through AddAll.
                    Dictionary<int, int> list = ConfigDataT<DLShopData>.dataMap[Shopid].getItem;
                    foreach (KeyValuePair<int, int> item in list)
                    {
                        pd.AddAll(item.Key, item.Value);
                    }
                    //物品获得展示面板
                    ShowRCGetPanel panel = new ShowRCGetPanel();
                    panel.Init(list, "", "Title");
                }
            }
            else
                BuyShopCash(ConfigDataT<DLShopData>.dataMap[shopid].giftid);
        }
        else
        {
            SEHAudioManager.Instance.PlayAudio("coin", false, true, AudioType.Sound);
            Dictionary<int, int> list = ConfigDataT<DLShopData>.dataMap[Shopid].getItem;
            foreach (KeyValuePair<int, int> item in list)
            {
                pd.AddAll(item.Key, item.Value);
            }
            //物品获得展示面板
            ShowRCGetPanel panel = new ShowRCGetPanel();
            panel.Init(list, "", "Title");
        }
    }
    #endregion

    #region 刷新技能UI
    /// <summary>
    /// The current-level block runs when the level is at most the number of Hurt entries and reads
    /// each array at level-1. The next-level block runs when the level is at most count-1 and reads
    /// at index level. For example, with 3 entries at level 2, current reads index 1, next reads
    /// index 2, and NeedCost reads Cost[1]. At level 3 the next-level texts keep their previous
    /// values.
    /// </summary>
    public void reflashText(int Skillid)
    {
        if (pd.pDLSkillLevel[Skillid - 1] <= ConfigDataT<DLSkillData>.dataMap[Skillid].Hurt.Count)
        {
            LevelText.SetText(pd.pDLSkillLevel[Skillid - 1].ToString());
            SkillName.SetText(ConfigDataT<DLSkillData>.dataMap[Skillid].name);
            HurtText.SetText((ConfigDataT<DLSkillData>.dataMap[Skillid].Hurt[pd.pDLSkillLevel[Skillid - 1] - 1]).ToString());
            DuringText.SetText((ConfigDataT<DLSkillData>.dataMap[Skillid].UseTime[pd.pDLSkillLevel[Skillid - 1] - 1]).ToString());
            ConsumptionText.SetText((ConfigDataT<DLSkillData>.dataMap[Skillid].Consumption[pd.pDLSkillLevel[Skillid - 1] - 1]).ToString());
            CD.SetText((ConfigDataT<DLSkillData>.dataMap[Skillid].CD[pd.pDLSkillLevel[Skillid - 1] - 1]).ToString());
        }
        if (pd.pDLSkillLevel[Skillid - 1] <= ConfigDataT<DLSkillData>.dataMap[Skillid].Hurt.Count - 1)
        {
            NextLevelText.SetText((pd.pDLSkillLevel[Skillid - 1] + 1).ToString());
            NextHurtText.SetText((ConfigDataT<DLSkillData>.dataMap[Skillid].Hurt[pd.pDLSkillLevel[Skillid - 1]]).ToString());
            NextDuringText.SetText((ConfigDataT<DLSkillData>.dataMap[Skillid].UseTime[pd.pDLSkillLevel[Skillid - 1]]).ToString());
            NextConsumptionText.SetText((ConfigDataT<DLSkillData>.dataMap[Skillid].Consumption[pd.pDLSkillLevel[Skillid - 1]]).ToString());
            NextCD.SetText((ConfigDataT<DLSkillData>.dataMap[Skillid].CD[pd.pDLSkillLevel[Skillid - 1]]).ToString());

            NeedLevel.SetText((pd.pDLSkillLevel[Skillid - 1] + 1).ToString());

            // Shows the amount part of the same Cost entry that the upgrade click charges.
            NeedCost.SetText((ConfigDataT<DLSkillData>.dataMap[Skillid].Cost[pd.pDLSkillLevel[Skillid - 1] - 1].Split(new char[] { ':' })[1]).ToString());
        }
        SkillDescriptionText.SetText((ConfigDataT<DLSkillData>.dataMap[Skillid].SkillContent));
    }
    #endregion

    /// <summary>
    /// Reverses OnShow by unregistering from purchases, restoring time, hiding the map and
    /// releasing the preview unit. It then sets the main panel head to Head_{DLid} when the player
    /// is riding, or Head_0 otherwise, and shows the count of prop 20007.
    /// </summary>
    protected override void OnHide()
    {
        base.OnHide();
        PurchaseManager.Instance.UnRegisterNotify(this);
        SingletonNoMono<SEHDataLibLogic>.Instance.NotifyInitDataLib();
        Time.timeScale = 1f;
        mapGlobal.HideIt();
        if (mIdleUnitDL != null)
        {
            mIdleUnitDL.ReleaseSourse();
            mIdleUnitDL = null;
        }
        var mainPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<DLMainPanel>(null);
        if (mainPanel != null)
        {
            if (SEHCharacterManager.Instance.pPlayer.IsRidingStatue())
            {
                mainPanel.headImg.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format("Image/DL/DLMainPanel/{0}", string.Format("Head_{0}", pd.DLid))));
            }
            else
                mainPanel.headImg.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format("Image/DL/DLMainPanel/{0}", string.Format("Head_{0}", 0))));
            mainPanel.HpNum.SetText(pd.GetPropNum(20007).ToString());
        }
        if (SEHCharacterManager.Instance.pPlayer.IsRidingStatue())
        {
            // When the player is riding, the ride switches to the in-use partner, and CurDLid
            // becomes DLid*1000+101. For example, DLid 2 gives 2101.
            SEHCharacterManager.Instance.SwitchRide(InformationPartnerList[pd.DLid].Partnerid.ToString());
            pd.CurDLid = pd.DLid * 1000 + 101;
        }
    }
    /// <summary>
    /// Refreshes the coin and diamond display from player data every frame while the panel is
    /// active.
    /// </summary>
    void Update()
    {
        mUICoinDiamond.UpdatePlayerInfo(pd);
    }
    /// <summary>
    /// For types 1 to 4, rewards are granted only when the type equals the stored Shopid and
    /// IsPropEnough passes for that item's cost. Type 5 finishes a partner purchase started by the
    /// buy button, using the slot still held in SEHGameData.
    /// </summary>
    public void onPurchaseSuccessed(int type)
    {
        if (type == 1 && Shopid == 1)
        {
            if (pd.IsPropEnough(ConfigDataT<DLShopData>.dataMap[Shopid].costType, ConfigDataT<DLShopData>.dataMap[Shopid].costNum))
            {
                SEHAudioManager.Instance.PlayAudio("coin", false, true, AudioType.Sound);
                Dictionary<int, int> list = ConfigDataT<DLShopData>.dataMap[Shopid].getItem;
                foreach (KeyValuePair<int, int> item in list)
                {
                    pd.AddAll(item.Key, item.Value);
                }
                //物品获得展示面板
                ShowRCGetPanel panel = new ShowRCGetPanel();
                panel.Init(list, "", "Title");
            }
        }
        else if (type == 2 && Shopid == 2)
        {
            if (pd.IsPropEnough(ConfigDataT<DLShopData>.dataMap[Shopid].costType, ConfigDataT<DLShopData>.dataMap[Shopid].costNum))
            {
                SEHAudioManager.Instance.PlayAudio("coin", false, true, AudioType.Sound);
                Dictionary<int, int> list = ConfigDataT<DLShopData>.dataMap[Shopid].getItem;
                foreach (KeyValuePair<int, int> item in list)
                {
                    pd.AddAll(item.Key, item.Value);
                }
                //物品获得展示面板
                ShowRCGetPanel panel = new ShowRCGetPanel();
                panel.Init(list, "", "Title");
            }
        }
        else if (type == 3 && Shopid == 3)
        {
            if (pd.IsPropEnough(ConfigDataT<DLShopData>.dataMap[Shopid].costType, ConfigDataT<DLShopData>.dataMap[Shopid].costNum))
            {
                SEHAudioManager.Instance.PlayAudio("coin", false, true, AudioType.Sound);
                Dictionary<int, int> list = ConfigDataT<DLShopData>.dataMap[Shopid].getItem;
                foreach (KeyValuePair<int, int> item in list)
                {
                    pd.AddAll(item.Key, item.Value);
                }
                //物品获得展示面板
                ShowRCGetPanel panel = new ShowRCGetPanel();
                panel.Init(list, "", "Title");
            }
        }
        else if (type == 4 && Shopid == 4)
        {
            if (pd.IsPropEnough(ConfigDataT<DLShopData>.dataMap[Shopid].costType, ConfigDataT<DLShopData>.dataMap[Shopid].costNum))
            {
                SEHAudioManager.Instance.PlayAudio("coin", false, true, AudioType.Sound);
                Dictionary<int, int> list = ConfigDataT<DLShopData>.dataMap[Shopid].getItem;
                foreach (KeyValuePair<int, int> item in list)
                {
                    pd.AddAll(item.Key, item.Value);
                }
                //物品获得展示面板
                ShowRCGetPanel panel = new ShowRCGetPanel();
                panel.Init(list, "", "Title");
            }
        }
        else if (type == 5)
        {
            // Unlocks the selected partner and makes it the partner in use, the same as the
            // prop-paid path in OnButtonClick.
            pd.SetUnLockDL(InformationPartnerList[SEHGameData.Instance.dlid].Partnerid);
            BuyImg.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format("Image/DL/DLParnerPanel/{0}", "yx")));
            pd.DLid = SEHGameData.Instance.dlid;
        }
    }
    /// <summary>
    /// A failed purchase only logs a message; no state is changed.
    /// </summary>
    public void onPurchaseFailed()
    {
        Debug.Log("购买失败");
    }
}
