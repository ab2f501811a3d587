/*
 * Runs a match HUD panel. OnCreate finds every widget by path and binds buttons to shared click,
 * down and up handlers, which route presses to player Notify calls, potion use or other panels.
 * OnShow builds the minimap once, fills the bars and registers with SEHFoodLogic so IFoodInfo can
 * toggle the eat button; OnHide reverses both. Each frame, Update redraws the timer, turns
 * joystick axes into a direction bit mask that drives the player's movement notifications, and
 * checks win or loss. Every fifth frame, LimitUpdate refreshes the bars, skill locks and head
 * hint.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SEHCharacter;
using System.Text;

public class DLMainPanel : UIBoxBase,SEHFoodLogic.IFoodInfoSend
{
    /// <summary>
    /// Player data read throughout for level, music flags, prop counts, experience and the kill
    /// target DLNum; it is fetched once when the panel instance is constructed.
    /// </summary>
    private RCPlayerData pd = RCPlayerData.Instance;
    #region UI_Property
    /// <summary>
    /// 头像Button
    /// </summary>
    UIButton HeadBtn;
    /// <summary>
    /// 得到克数UI
    /// </summary>
    public UIText GetNum;
    /// <summary>
    /// 得到经验UI
    /// </summary>
    public UIText GetExperience;
    /// <summary>
    /// 是否升级
    /// </summary>
    public bool IsUpgrade = false;
    /// <summary>
    /// 是否得克数
    /// </summary>
    public bool IsGetNum = false;
    /// <summary>
    /// 是否受伤
    /// </summary>
    public bool IsEffEct = false;
    /// <summary>
    /// 吃按钮
    /// </summary>
    UIButton mBtnFood;
    /// <summary>
    /// 怪物数据
    /// </summary>
    SEHMonBase mMonBase;
    /// <summary>
    /// 技能面板
    /// </summary>
    UIImage DLSkill;

    /// <summary>
    /// 攻击按钮
    /// </summary>
    UIButton Attack;

    /// <summary>
    /// 摇杆旋转按钮
    /// </summary>
    JoystickThumb JoystickBtn;
    /// <summary>
    /// 地图
    /// </summary>
    Transform mapNode;
    /// <summary>
    /// 地图中心
    /// </summary>
    MapCenter mapCenter;
    /// <summary>
    /// 地图方向
    /// </summary>
    MapDirection mapDirection;

    /// <summary>
    /// 技能1UI
    /// </summary>
    UIButton Skill1Btn;
    /// <summary>
    /// 技能二UI
    /// </summary>
    UIButton Skill2Btn;
    /// <summary>
    /// 技能二解锁图片
    /// </summary>
    UIImage Skill2Lock;
    /// <summary>
    /// 技能二解锁文字
    /// </summary>
    UIText Skill2LockText;
    /// <summary>
    /// 技能3UI
    /// </summary>
    UIButton Skill3Btn;
    /// <summary>
    /// 技能三解锁图片
    /// </summary>
    UIImage Skill3Lock;
    /// <summary>
    /// 技能三解锁文字
    /// </summary>
    UIText Skill3LockText;
    /// <summary>
    /// 技能4UI
    /// </summary>
    UIButton Skill4Btn;
    /// <summary>
    /// 技能四解锁图片
    /// </summary>
    UIImage Skill4Lock;
    /// <summary>
    /// 技能四解锁文字
    /// </summary>
    UIText Skill4LockText;

    /// <summary>
    /// 背景音按钮
    /// </summary>
    UIButton MusicBtn;
    /// <summary>
    /// 背景音UI
    /// </summary>
    UIImage MusicImg;
    /// <summary>
    /// 角色技能UI
    /// </summary>
    UIImage RoleSkill;
    /// <summary>
    /// 角色战士技能
    /// </summary>
    UIButton RoleSkillAttack;
    /// <summary>
    /// 角色弓箭手技能
    /// </summary>
    UIButton RoleSkillBow;
    /// <summary>
    /// 角色转化按钮
    /// </summary>
    UIButton RoleChangeBtn;
    /// <summary>
    /// 生命值技能
    /// </summary>
    UIButton HpBtn;
    /// <summary>
    /// 广告按钮
    /// </summary>
    UIText ADHpTxt;
    /// <summary>
    /// 角色转化
    /// </summary>
    bool isChange = false;
    /// <summary>
    /// 技能1冷却时间UI
    /// </summary>
    public UIText Skill1CDTime;
    /// <summary>
    /// 技能2冷却时间UI
    /// </summary>
    public UIText Skill2CDTime;
    /// <summary>
    /// 技能3冷却时间UI
    /// </summary>
    public UIText Skill3CDTime;
    /// <summary>
    /// 技能4冷却时间UI
    /// </summary>
    public UIText Skill4CDTime;
    /// <summary>
    /// 技能1冷却展示特效
    /// </summary>
    public UIImage Skill1Fill;
    /// <summary>
    /// 技能2冷却展示特效
    /// </summary>
    public UIImage Skill2Fill;
    /// <summary>
    /// 技能3冷却展示特效
    /// </summary>
    public UIImage Skill3Fill;
    /// <summary>
    /// 技能4冷却展示特效
    /// </summary>
    public UIImage Skill4Fill;
    /// <summary>
    /// 时间
    /// </summary>
    UIText GameTimer;
    /// <summary>
    /// 倒计时记时特效
    /// </summary>
    GameObject TimerEffect;
    /// <summary>
    /// 吃东西特效
    /// </summary>
    GameObject EatEffect;
    /// <summary>
    /// 饥饿值0特效
    /// </summary>
    GameObject FlashEffect;
    /// <summary>
    /// 血量用完使用血量药特效
    /// </summary>
    public GameObject HpFlashEffect;
    /// <summary>
    /// 血量不足特效
    /// </summary>
    public GameObject HpEffect;
    /// <summary>
    /// 能量值不足特效
    /// </summary>
    public GameObject EnergyEffect;
    /// <summary>
    /// 饥饿值不足特效
    /// </summary>
    public GameObject MeatEffect;
    /// <summary>
    /// 方向枚举
    /// </summary>
    private enum EDirectionType
    {
        /// <summary>
        /// Each member's integer value is used as a bit position in mDirectionVal, so Forward is
        /// bit 1 (value 2), Left bit 2 (4), Right bit 3 (8) and Back bit 4 (16); None is treated as
        /// the empty mask.
        /// </summary>
        None = 0,
        Forward = 1,    //前
        Left = 2,       //左
        Right = 3,      //右
        Back = 4,       //后
    }
    /// <summary>
    /// 方向值
    /// </summary>
    private int mDirectionVal = 0;
    /// <summary>
    /// 是否转头
    /// </summary>
    private bool mIsTurnLeft = false;
    /// <summary>
    /// 是否转头
    /// </summary>
    private bool mIsTurnRight = false;
    /// <summary>
    /// 是否直行
    /// </summary>
    private bool mIsTurnForward = false;
    /// <summary>
    /// 是否返回
    /// </summary>
    private bool mIsTurnBack = false;
    /// <summary>
    /// 受伤镜头特效
    /// </summary>
    public UIImage Effect =null;
    /// <summary>
    /// 角色血量
    /// </summary>
    UIText RoleHp;
    /// <summary>
    /// 角色血量展示
    /// </summary>
    UIImage RoleShow;
    /// <summary>
    /// 角色饥饿值
    /// </summary>
    UIText MeatNum;
    /// <summary>
    /// 角色饥饿值展示
    /// </summary>
    UIImage MeatShow;
    /// <summary>
    /// 角色能量
    /// </summary>
    UIText EnergyNum;
    /// <summary>
    /// 角色能量展示
    /// </summary>
    UIImage EnergyShow;
    /// <summary>
    /// 角色经验值
    /// </summary>
    UIText experienceNum;
    /// <summary>
    /// 角色经验值展示
    /// </summary>
    UIImage experienceShow;
    /// <summary>
    /// 角色头像
    /// </summary>
    public UIImage headImg;
    /// <summary>
    /// 头像提示符
    /// </summary>
    UIImage tipImg;
    /// <summary>
    /// 角色等级
    /// </summary>
    UIText Level;
    /// <summary>
    /// 受伤UI
    /// </summary>
    UIImage HurtEff;
    /// <summary>
    /// 血瓶数量
    /// </summary>
    public UIText HpNum;
    /// <summary>
    /// 限制更新数量
    /// </summary>
    private int mLimitUpdate;
    /// <summary>
    /// 胜利界面
    /// </summary>
    private DLVictoryPanel DLVictoryPanel;
    /// <summary>
    /// 怪物umber
    /// </summary>
    UIText monsterNum;
    /// <summary>
    /// 设置按钮
    /// </summary>
    UIButton Setting;
    /// <summary>
    /// 血量提示按钮
    /// </summary>
    UIButton HpTip;
    /// <summary>
    /// 饥饿值提示按钮
    /// </summary>
    UIButton MeatTip;
    /// <summary>
    /// 能量提示按钮
    /// </summary>
    UIButton EnergTip;
    /// <summary>
    /// Gift button; a click requests ad notification "4" and logs a ClickGift event.
    /// </summary>
    UIButton GiftBtn;
    #endregion  
    /// <summary>
    /// Widget lookups use paths relative to the panel, so renaming a node breaks the matching
    /// GetElement or transform.Find call; the fields resolved here are used later without null
    /// checks.
    /// </summary>
    protected override void OnCreate()
    {
        GetNum  = GetElement<UIText>("GetNum");
        GetExperience = GetElement<UIText>("GetExperience");
        headImg = GetElement<UIImage>("Information/Bg/HeadBg/Image");
        mBtnFood = GetElement<UIButton>("BtnFood");
        // The eat button routes to OnButtonClick and starts hidden; only IFoodInfo with isActive
        // true shows it again.
        mBtnFood.OnBindEventClick(OnButtonClick);
        mBtnFood.Hide();
        // Update reads this thumb's pDir on every frame, so the component must exist under
        // Joystick/Button.
        JoystickBtn = transform.Find("Joystick/Button").GetComponent<JoystickThumb>();
        HeadBtn = GetElement<UIButton>("Information/Bg/HeadBg/Btn");
        // HeadBtn is bound to OnButtonClick for its down event here and again for its click event
        // further below, so the head branch in OnButtonClick can run on both.
        HeadBtn.OnBindEventDown(OnButtonClick);
        DLSkill = GetElement<UIImage>("Skill");
        // Each skill slot's cooldown overlay and countdown text are looked up together, and the
        // overlay starts hidden; SkillCD later shows it with a fill amount.
        Skill1Fill = GetElement<UIImage>("Skill/Skill1/Image");
        Skill1CDTime = GetElement<UIText>("Skill/Skill1/Image/Text");
        Skill1Fill.Hide();
        Skill2Fill = GetElement<UIImage>("Skill/Skill2/Image");
        Skill2CDTime = GetElement<UIText>("Skill/Skill2/Image/Text");
        Skill2Fill.Hide();
        Skill3Fill = GetElement<UIImage>("Skill/Skill3/Image");
        Skill3CDTime = GetElement<UIText>("Skill/Skill3/Image/Text");
        Skill3Fill.Hide();
        Skill4Fill = GetElement<UIImage>("Skill/Skill4/Image");
        Skill4CDTime = GetElement<UIText>("Skill/Skill4/Image/Text");
        Skill4Fill.Hide();
        // Skill buttons get click, up and down bindings; down and up toggle the button's first
        // child through OnButtonDown and OnButtonUp.
        Skill1Btn = GetElement<UIButton>("Skill/Skill1");
        Skill1Btn.OnBindEventClick(OnButtonClick);
        Skill1Btn.OnBindEventUp(OnButtonUp);
        Skill1Btn.OnBindEventDown(OnButtonDown);
        Skill2Btn = GetElement<UIButton>("Skill/Skill2");
        Skill2Btn.OnBindEventClick(OnButtonClick);
        Skill2Btn.OnBindEventUp(OnButtonUp);
        Skill2Btn.OnBindEventDown(OnButtonDown);
        Skill2Lock = GetElement<UIImage>("Skill/Skill2/Lock");
        Skill2LockText = GetElement<UIText>("Skill/Skill2/Lock/Text");
        Skill3Btn = GetElement<UIButton>("Skill/Skill3");
        Skill3Btn.OnBindEventClick(OnButtonClick);
        Skill3Btn.OnBindEventUp(OnButtonUp);
        Skill3Btn.OnBindEventDown(OnButtonDown);
        Skill3Lock = GetElement<UIImage>("Skill/Skill3/Lock");
        Skill3LockText = GetElement<UIText>("Skill/Skill3/Lock/Text");
        Skill4Btn = GetElement<UIButton>("Skill/Skill4");
        Skill4Btn.OnBindEventClick(OnButtonClick);
        Skill4Btn.OnBindEventUp(OnButtonUp);
        Skill4Btn.OnBindEventDown(OnButtonDown);
        Skill4Lock = GetElement<UIImage>("Skill/Skill4/Lock");
        Skill4LockText = GetElement<UIText>("Skill/Skill4/Lock/Text");
        HeadBtn.OnBindEventClick(OnButtonClick);
        Attack = GetElement<UIButton>("Skill/Attack");
        Attack.OnBindEventClick(OnButtonClick);
        Attack.OnBindEventUp(OnButtonUp);
        Attack.OnBindEventDown(OnButtonDown);
        HpBtn = GetElement<UIButton>("AddHp");
        HpBtn.OnBindEventClick(OnButtonClick);
        ADHpTxt = GetElement<UIText>("AddHp/AD");
        RoleSkill = GetElement<UIImage>("RoleSkill");
        RoleSkillAttack = GetElement<UIButton>("RoleSkill/Attack/Sword");
        RoleSkillAttack.OnBindEventClick(OnButtonClick);
        RoleSkillAttack.OnBindEventUp(OnButtonUp);
        RoleSkillAttack.OnBindEventDown(OnButtonDown);
        // The sword button starts hidden and the bow button visible, matching isChange starting
        // false; RoleChangeBtn swaps them.
        RoleSkillAttack.Hide();
        RoleSkillBow =GetElement<UIButton>("RoleSkill/Attack/Bow");
        RoleSkillBow.OnBindEventClick(OnButtonClick);
        RoleSkillBow.OnBindEventUp(OnButtonUp);
        RoleSkillBow.OnBindEventDown(OnButtonDown);
        RoleChangeBtn = GetElement<UIButton>("RoleSkill/Change");
        RoleChangeBtn.OnBindEventClick(OnButtonClick);
        MusicBtn = GetElement<UIButton>("Music/Btn");
        MusicBtn.OnBindEventClick(OnButtonClick);
        MusicImg = GetElement<UIImage>("Music/Image");
        // Kept as a raw Transform because MapResource builds the minimap pieces under it in
        // OnShow.
        mapNode = transform.Find("MapNode");

        GameTimer = GetElement<UIText>("Information/GameTimer/Text");
        Level = GetElement<UIText>("Information/Level");
        RoleHp = GetElement<UIText>("Information/Hp/HPNum");
        RoleShow = GetElement<UIImage>("Information/Hp/HPShow");
        MeatNum = GetElement<UIText>("Information/Meat/Text");
        MeatShow = GetElement<UIImage>("Information/Meat/MeatShow");
        EnergyNum = GetElement<UIText>("Information/Energy/Text");
        EnergyShow = GetElement<UIImage>("Information/Energy/EnergyShow");
        experienceNum = GetElement<UIText>("Information/Experience/Text");
        experienceShow = GetElement<UIImage>("Information/Experience/ExperienceShow");
        tipImg =GetElement<UIImage>("Information/Bg/HeadBg/Tip");
        HpNum  = GetElement<UIText>("AddHp/Text");
        HurtEff = GetElement<UIImage>("HurtEff");
        // HurtEff stays hidden until EffectHide flashes it for the given delay.
        HurtEff.Hide();
        Effect = GetElement<UIImage>("Effect");
        monsterNum= GetElement<UIText>("Information/monsterNum/Text");

        Setting = GetElement<UIButton>("Setting");
        Setting.OnBindEventClick(OnButtonClick);
        HpTip = GetElement<UIButton>("Information/Hp/Btn");
        HpTip.OnBindEventClick(OnButtonClick);
        MeatTip = GetElement<UIButton>("Information/Meat/Btn");
        MeatTip.OnBindEventClick(OnButtonClick);
        EnergTip = GetElement<UIButton>("Information/Energy/Btn");
        EnergTip.OnBindEventClick(OnButtonClick);
        TimerEffect = transform.Find("Information/EUI_countdown").gameObject;
        EatEffect = transform.Find("BtnFood/EUI_eat").gameObject;
        // EatEffect follows the eat button: IFoodInfo switches both together.
        EatEffect.SetActive(false);
        FlashEffect = transform.Find("Information/Meat/EUI_mask1").gameObject;
        HpFlashEffect = transform.Find("Information/Hp/EUI_mask1HP").gameObject;
        HpEffect = transform.Find("Information/Hp/EUI_lowHp").gameObject;
        EnergyEffect = transform.Find("Information/Energy/EUI_lowEnergy").gameObject;
        MeatEffect= transform.Find("Information/Meat/EUI_lowMeat").gameObject;
        GiftBtn = GetElement<UIButton>("Gift");
        GiftBtn.OnBindEventClick(OnButtonClick);
    }
    /// <summary>
    /// OnMapClick
    /// </summary>
    void OnMapClick()
    {
        // Opens the information panel with ChangeColor(2) when the minimap is clicked; OnShow
        // installs this as mapCenter.onMapClick. The head and settings buttons pass 0 instead.
        DLInformationPanel InformationPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<DLInformationPanel>();
        if (InformationPanel != null)
        {
            InformationPanel.Show();
            InformationPanel.ChangeColor(2);
        }
        SingletonNoMono<SystemCaller>.Instance.OnEvent("Mainpanle", "ClickMap", "1");
    }
    /// <summary>
    /// Dispatches by comparing the clicked object against each bound widget in turn; the first
    /// match wins, and an unmatched object does nothing.
    /// </summary>
    protected override void OnButtonClick(GameObject go)
    {
        if(go == HeadBtn.gameObject)
        {
            DLInformationPanel InformationPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<DLInformationPanel>();
            if(InformationPanel != null)
            {
                InformationPanel.Show();
                InformationPanel.ChangeColor(0);
            }
            SingletonNoMono<SystemCaller>.Instance.OnEvent("Mainpanel", "ClickHeadImg", "1");
        }
        else if (go == Skill1Btn.gameObject)
        {
            Skill1Fill.Show();
            SEHCharacterManager.Instance.pPlayer.NotifyRun();
        }
        else if (go == Skill2Btn.gameObject)
        {
            // Skill 2 fires only once the player level reaches the LockLevel of skill config key
            // 3; keys 4 and 5 gate skills 3 and 4 the same way, and Skill 1 has no gate. Below
            // that level the press does nothing.
            if (pd.pDLLevel>=ConfigDataT<DLSkillData>.dataMap[3].LockLevel)
            {
                Skill2Fill.Show();
                SEHCharacterManager.Instance.pPlayer.NotifyTrample();
            }
        }
        else if (go == Skill3Btn.gameObject)
        {
            if(pd.pDLLevel >= ConfigDataT<DLSkillData>.dataMap[4].LockLevel)
            {
                Skill3Fill.Show();
                SEHCharacterManager.Instance.pPlayer.NotifyTail();
            }
        }
        else if (go == Skill4Btn.gameObject)
        {
            if(pd.pDLLevel >= ConfigDataT<DLSkillData>.dataMap[5].LockLevel)
            {
                Skill4Fill.Show();
                SEHCharacterManager.Instance.pPlayer.NotifyAngry();
            }
        }
        else if (go == Attack.gameObject)
        {
            SEHCharacterManager.Instance.pPlayer.NotifyAtk();
        }
        else if (go == MusicBtn.gameObject)
        {
            // Flips the music and sound flags together, hides the muted icon when music is now on,
            // and passes the new music flag to ResumeBGM.
            pd.pIsMusic = !pd.pIsMusic;
            pd.pIsSound = !pd.pIsSound;
            if(pd.pIsMusic == true)
            {
                MusicImg.Hide();
            }
            else
            {
                MusicImg.Show();
            }
            SEHAudioManager.Instance.ResumeBGM(pd.pIsMusic);
        }
        else if (go == mBtnFood.gameObject)
        {
            // Flashes the hunger mask effect for one second, hands the food last reported through
            // IFoodInfo to SEHFoodLogic, and counts one meal.
            StartCoroutine(FlashEffectHide(1f, FlashEffect));
            SingletonNoMono<SEHFoodLogic>.Instance.ActiveCollectDone(mMonBase);
            pd.EatNum++;
        }
        else if(go == RoleSkillBow.gameObject)
        {
            SEHCharacterManager.Instance.pPlayer.NotifyAtk();
        }
        else if(go == RoleChangeBtn.gameObject)
        {
            // isChange starts false, so the first press shows the sword button and hides the bow;
            // every press also tells the player to switch.
            isChange = !isChange;
            if (isChange)
            {
                RoleSkillBow.Hide();
                RoleSkillAttack.Show();
            }
            else
            {
                RoleSkillBow.Show();
                RoleSkillAttack.Hide();
            }
            SEHCharacterManager.Instance.pPlayer.NotifySwitch();
        }
        else if(go == RoleSkillAttack.gameObject)
        {
            SEHCharacterManager.Instance.pPlayer.NotifyAtk();
        }
        else if(go == HpBtn.gameObject)
        {
            //根据数据进行血瓶添加
            if(SingletonNoMono<SystemCaller>.Instance.V_AD_Function() == 1 && pd.GetPropNum(20007) <= 0)
            {
                //观看广告获取血瓶
                SingletonNoMono<SystemCaller>.Instance.DisplayADNotify("3");
            }
            else
            {
                //普通模式
                if (SEHCharacterManager.Instance.pPlayer.GetCurHp() < SEHCharacterManager.Instance.pPlayer.GetCurTotalHp())
                {
                    // When the ad mode reports 1 and no prop 20007 is held, ad notification "3" is
                    // shown instead of this branch. Otherwise a potion is used only while current
                    // HP is below the maximum and at least one is held, and the counter text is
                    // then re-read from the prop store.
                    if (pd.IsPropEnough(20007, 1))
                    {
                        pd.HPUseNum++;
                        HpNum.SetText(pd.GetPropNum(20007).ToString());
                        SEHCharacterManager.Instance.pPlayer.NotifyPotion();
                        StartCoroutine(FlashEffectHide(1f, HpFlashEffect));
                    }
                }
            }
            SingletonNoMono<SystemCaller>.Instance.OnEvent("Mainpanle", "ClickHpBtn", "1");
        }
        else if(go == Setting.gameObject)
        {
            DLInformationPanel InformationPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<DLInformationPanel>();
            if (InformationPanel != null)
            {
                InformationPanel.Show();
                InformationPanel.ChangeColor(0);
            }
            SingletonNoMono<SystemCaller>.Instance.OnEvent("Mainpanle", "ClickSetting", "1");
        }
        else if(go == HpTip.gameObject)
        {
            // Each of the three tip buttons opens a confirm tip with fixed text about HP, hunger
            // or energy.
            UIManager.Instance.ShowTip(null, null, EnumDataDef.TipType.Confirm,"为0时会死亡，等级提升可增加最大生命值。");
        }
        else if(go == MeatTip.gameObject)
        {
            UIManager.Instance.ShowTip(null, null, EnumDataDef.TipType.Confirm, "随着时间不断减少，当饥饿值为0时会不断减少生命值，捕食其他动物可以恢复饥饿值。");
        }
        else if(go == EnergTip.gameObject)
        {
            UIManager.Instance.ShowTip(null, null, EnumDataDef.TipType.Confirm, "攻击或使用技能均会消耗能量值。");
        }
        else if(go == GiftBtn.gameObject)
        {
            SingletonNoMono<SystemCaller>.Instance.DisplayADNotify("4");
            SingletonNoMono<SystemCaller>.Instance.OnEvent("Mainpanel", "ClickGift", "1");
        }
    }
    /// <summary>
    /// Silences the default press sound for this button and turns on its first child; OnButtonUp
    /// turns that child off again, so every button bound to these handlers needs at least one
    /// child.
    /// </summary>
    protected override void OnButtonDown(GameObject go)
    {
        go.GetComponent<UIButton>().mDefaultAudio = EAudio_UIBtn.None;
        go.transform.GetChild(0).gameObject.SetActive(true);
    }
    protected override void OnButtonUp(GameObject go)
    {
        go.transform.GetChild(0).gameObject.SetActive(false);
    }

    /// <summary>
    /// The minimap pieces are created only on the first show and reused afterwards. The bars are
    /// then filled from the current player state, and the panel registers with SEHFoodLogic so food
    /// notifications arrive while it is visible.
    /// </summary>
    protected override void OnShow()
    {
        base.OnShow();
        SingletonNoMono<SystemCaller>.Instance.DisplayBannerNotify("1");
        if (mapCenter == null)
        {
            mapCenter = MapResource.GetMapCenter(mapNode);
            mapCenter.CreateIt();
            mapCenter.onMapClick = OnMapClick;
        }
        if (mapDirection == null)
        {
            mapDirection = MapResource.GetMapDirection(mapNode);
            mapDirection.CreateIt();
        }
        // Both map pieces are pointed at the current player on every show.
        mapCenter.ShowIt(SEHCharacterManager.Instance.pPlayer);
        mapDirection.ShowIt(SEHCharacterManager.Instance.pPlayer);
        RefreshHp();
        RefreshExperience();
        RefreshEnergy();
        RefreshMeat();
        Level.SetText(pd.pDLLevel.ToString());
        SingletonNoMono<SEHFoodLogic>.Instance.RegisterNotify(this);
        HpNum.SetText(pd.GetPropNum(20007).ToString());
        // Fetched here and read on every frame by Update for the win and loss display.
        DLVictoryPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<DLVictoryPanel>();
        //技能解锁级别
        Skill2LockText.SetText(ConfigDataT<DLSkillData>.dataMap[3].LockLevel+"级解锁");
        Skill3LockText.SetText(ConfigDataT<DLSkillData>.dataMap[4].LockLevel + "级解锁");
        Skill4LockText.SetText(ConfigDataT<DLSkillData>.dataMap[5].LockLevel + "级解锁");
        // The muted icon mirrors pd.pIsMusic, following the same rule as the music button click.
        if (pd.pIsMusic == true)
        {
            MusicImg.Hide();
        }
        else
        {
            MusicImg.Show();
        }
        // The ad label on the potion button is shown only when V_AD_Function returns 1, the same
        // test used in the HpBtn click.
        if (SingletonNoMono<SystemCaller>.Instance.V_AD_Function() == 1)
        {
            ADHpTxt.Show();
        }
        else
        {
            ADHpTxt.Hide();
        }
    }
    /// <summary>
    /// Undoes OnShow: hides both map pieces and unregisters from SEHFoodLogic. It dereferences
    /// mapCenter and mapDirection, which exist only after OnShow has run once.
    /// </summary>
    protected override void OnHide()
    {
        base.OnHide();
        mapCenter.HideIt();
        mapDirection.HideIt();
        SingletonNoMono<SEHFoodLogic>.Instance.UnregisterNotify(this);
    }
    /// <summary>
    /// Called by SEHFoodLogic while the panel is registered. The target is stored even when
    /// isActive is false, so a later eat click passes whatever was reported last.
    /// </summary>
    public void IFoodInfo(SEHMonBase monBase, bool isActive)
    {
        mMonBase = monBase;
        if (isActive)
        {
            EatEffect.SetActive(true);
            mBtnFood.Show();
        }
        else
        {
            EatEffect.SetActive(false);
            mBtnFood.Hide();
        }
    }
    /// <summary>
    /// No food events are handled here.
    /// </summary>
    public void IFoodEvent(SEHFoodLogic.EFoodEvent foodEvent)
{
        
    }
    /// <summary>
    /// Formats the remaining game time as mm:ss with zero padding. The cast applies before the
    /// division, so 125.7 seconds gives a minute value of 125 / 60 = 2 and seconds of 125 % 60 = 5,
    /// shown as "02:05".
    /// </summary>
    public void TimerStart()
    {
        int minute = (int)MonoSingleton<ActivityOnlineCtl>.Instance.pGameTime / 60;
        int seconds = (int)MonoSingleton<ActivityOnlineCtl>.Instance.pGameTime % 60;
        string minuteStr;
        string secondsStr;
        if (minute < 10)
        {
            minuteStr = "0" + minute;
        }
        else
        {
            minuteStr = "" + minute;
        }
        if (seconds < 10)
        {
            secondsStr = "0" + seconds;
        }
        else
        {
            secondsStr = "" + seconds;
        }
        // Under one minute the countdown effect turns on: at 59 seconds minuteStr is "00", which
        // parses to 0 and activates it.
        if(int.Parse(minuteStr) < 1)
        {
            TimerEffect.SetActive(true);
        }
        else
        {
            TimerEffect.SetActive(false);
        }
        GameTimer.SetText(minuteStr + ":" + secondsStr);
    }
    /// <summary>
    /// 技能冷却展示
    /// </summary>
    public void SkillCD(UIImage cdFill,float Time,float CDTime,float MainTime,float MainCDTime,bool isShow,bool isCDshow,UIText CDNum)
    {
        //时间小于0，或者MainTime小于0
        if(Time < 0 || MainTime < 0)
        {
            // When Time or MainTime is negative, only the CDTime and MainCDTime pair is used.
            // CDTime 4 of MainCDTime 10 gives fill 0.4 and text "6"; the overlay hides instead if
            // isCDshow is false.
            if(isCDshow == false)
            {
                cdFill.Hide();
                
            }
            else
            {
                cdFill.Show();
                cdFill.image.fillAmount = CDTime / MainCDTime;
                CDNum.SetText(((int)(MainCDTime - CDTime)).ToString());
                
            }
        }
        else
        {
            // Otherwise both durations are added together. With Time 2, CDTime 1, MainTime 5 and
            // MainCDTime 10, the fill is 3 / 15 = 0.2 and the text is (int)(15 - 3) = "12". The
            // overlay hides only when isShow and isCDshow are both false.
            if(isShow == false && isCDshow == false)
            {
                cdFill.Hide();
            }
            else
            {
                cdFill.Show();
                cdFill.image.fillAmount = (CDTime+Time) / (MainTime + MainCDTime);
                CDNum.SetText(((int)(MainTime + MainCDTime - (CDTime + Time))).ToString());
            }
        }
    }
    /// <summary>
    /// Nothing runs until a player exists, because every step below dereferences pPlayer.
    /// </summary>
    void Update()
    {
        if (SEHCharacterManager.Instance.pPlayer == null)
        {
            return;
        }

        TimerStart();
        //摇杆控制lookat
        if (JoystickBtn.pDir.z > 20)
        {
            // The vertical axis uses a dead zone of 20: above 20 sets Forward, below -20 sets
            // Back, and anything from -20 to 20 inclusive clears both.
            SetDirectionVal(EDirectionType.Forward);
        }
        else if (JoystickBtn.pDir.z < -20)
        {
            SetDirectionVal(EDirectionType.Back);
        }
        else if (JoystickBtn.pDir.z <= 20)
        {
            // Reached only for values from -20 to 20 inclusive; both vertical bits are removed,
            // each removal sending false notifications.
            if (JoystickBtn.pDir.z >= -20)
            {
                RemoveDirectionVal(EDirectionType.Forward);
                RemoveDirectionVal(EDirectionType.Back);
            }
        }
        // The horizontal axis uses strict bounds on both sides. Values strictly between -20 and 20
        // clear Left and Right, while an x of exactly 20 or -20 matches no branch and keeps the
        // previous state.
        if (JoystickBtn.pDir.x < -20)
        {
            SetDirectionVal(EDirectionType.Left);
        }
        else if (JoystickBtn.pDir.x > 20)
        {
            SetDirectionVal(EDirectionType.Right);
        }
        else if (JoystickBtn.pDir.x < 20)
        {
            if (JoystickBtn.pDir.x > -20)
            {
                RemoveDirectionVal(EDirectionType.Left);
                RemoveDirectionVal(EDirectionType.Right);
            }
        }
        if (mIsTurnLeft || mIsTurnRight)
        {
            // While turning, the head turn scales with the raw horizontal axis, so an x of 70
            // passes 5.
            SEHCharacterManager.Instance.pPlayer.NotifyRideHead(JoystickBtn.pDir.x / 14f);
        }
        //骑行状态下显示技能面板，否则显示角色技能UI
        if (SEHCharacterManager.Instance.pPlayer.IsRidingStatue())
        {
            // The skill bar shows only while riding; otherwise the sword and bow role skills show.
            DLSkill.Show();
            RoleSkill.Hide();
        }
        else {
            DLSkill.Hide();
            RoleSkill.Show();
        }
        //显示胜利或者失败
        if (MonoSingleton<ActivityOnlineCtl>.Instance.pGameTime >= 0)
        {
            // While game time is zero or more, victory shows once total kills reach pd.DLNum; once
            // time goes negative, the panel shows as a loss. Both checks repeat on every frame
            // while they hold.
            if(DLVictoryPanel != null&&SingletonNoMono<SEHComponent>.Instance.GetTotalKillNum() >= pd.DLNum)
            {
                DLVictoryPanel.Show();
                DLVictoryPanel.initVic(true);
            }
        }
        else
        {
            DLVictoryPanel.Show();
            DLVictoryPanel.initVic(false);
        }
        // mLimitUpdate counts frames from 1 to 5 and then resets, so LimitUpdate runs on every
        // fifth frame.
        mLimitUpdate++;
        if (mLimitUpdate >= 5)
        {
            mLimitUpdate = 0;
            LimitUpdate();
        }
    }
    /// <summary>
    /// Hides the gain text after the given delay; LimitUpdate starts this when IsGetNum is set.
    /// </summary>
    public IEnumerator GetNumHide(float time)
    {
        yield return new WaitForSeconds(time);
        GetNum.Hide();
    }
    public IEnumerator GetExperienceHide(float time)
    {
        yield return new WaitForSeconds(time);
        GetExperience.Hide();
    }

    /// <summary>
    /// Turns the effect on at once and off again after the given delay in seconds.
    /// </summary>
    public IEnumerator FlashEffectHide(float time,GameObject effect)
    {
        effect.SetActive(true);
        yield return new WaitForSeconds(time);
        effect.SetActive(false);
    }
    /// <summary>
    /// 限制更新
    /// </summary>
    void LimitUpdate()
    {
        RefreshHp();
        RefreshEnergy();
        RefreshMeat();
        // Remaining monsters are the target DLNum minus total kills, so a target of 10 with 3
        // kills shows "7".
        monsterNum.SetText((pd.DLNum -SingletonNoMono<SEHComponent>.Instance.GetTotalKillNum()).ToString());
        //技能解锁级别
        if (pd.pDLLevel >= ConfigDataT<DLSkillData>.dataMap[3].LockLevel)
        {
            // Each lock image hides once the level reaches the matching config LockLevel, the same
            // test the skill click uses.
            Skill2Lock.Hide();

        }
        else
        {
            Skill2Lock.Show();
        }
        if (pd.pDLLevel >= ConfigDataT<DLSkillData>.dataMap[4].LockLevel)
        {
            Skill3Lock.Hide();
        }
        else
        {
            Skill3Lock.Show();
        }
        if (pd.pDLLevel >= ConfigDataT<DLSkillData>.dataMap[5].LockLevel)
        {
            Skill4Lock.Hide();
        }
        else
        {
            Skill4Lock.Show();
        }
        if(SEHCharacterManager.Instance.pPlayer !=null)
        {
            if (SEHCharacterManager.Instance.pPlayer.IsRidingStatue() == true)
            {
                // The riding head sprite index is (CurDLid - 101) / 1000 in integer division, so a
                // CurDLid of 2101 loads Head_2; when not riding, Head_0 is loaded.
                headImg.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format("Image/DL/DLMainPanel/{0}", string.Format("Head_{0}", (pd.CurDLid - 101) / 1000))));
            }
            else
            {
                headImg.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format("Image/DL/DLMainPanel/{0}", string.Format("Head_{0}", 0))));

            }
        }
        
        // These public flags are set elsewhere and consumed here within five frames. Each starts a
        // one-second hide coroutine and is then cleared, so one coroutine starts per set.
        if (IsUpgrade == true)
        {
            StartCoroutine(GetExperienceHide(1f));
            IsUpgrade = false;
        }
        if (IsGetNum == true)
        {
            StartCoroutine(GetNumHide(1f));
            IsGetNum = false;
        }
        if (IsEffEct == true)
        {
            StartCoroutine(EffectHide(1f));
            IsEffEct = false;
        }
        //提示符展示
        TipShow();
        // The potion count is redrawn every fifth frame, so changes made outside this panel show
        // up.
        HpNum.SetText(pd.GetPropNum(20007).ToString());
    }
    /// <summary>
    /// 提示符
    /// </summary>
    void TipShow()
    {
        // Shows the head hint if any skill i (config key i + 1) whose level is below the player
        // level has an upgrade cost payable with prop 20004. The loop stops at the first such
        // skill; otherwise the last checked skill leaves the hint hidden. With an empty skill list
        // the hint keeps its previous state.
        for (int i = 0; i < pd.pDLSkillLevel.Count; i++)
        {
            if (pd.pDLLevel > pd.pDLSkillLevel[i])
            {
                // The cost entry is chosen by the skill's current level minus one and split on
                // ':', and its second field is compared with the held prop count; a skill at level
                // 2 reads Cost[1].
                if (int.Parse(ConfigDataT<DLSkillData>.dataMap[i + 1].Cost[(pd.pDLSkillLevel[i] - 1)].Split(':')[1]) <= pd.GetPropNum(20004))
                {
                    tipImg.Show();
                    break;
                }
                else
                {
                    tipImg.Hide();
                }
            }
            else
            {
                tipImg.Hide();
            }
        }
        
    }
    /// <summary>
    /// Builders reused for the three bar labels and rewritten in place by CommonStb on each
    /// refresh.
    /// </summary>
    StringBuilder mStbHp = new StringBuilder(15);
    StringBuilder mStbEne = new StringBuilder(15);
    StringBuilder mStbHunger = new StringBuilder(15);
    /// <summary>
    ///  刷新玩家血量信息
    /// </summary>
    public void RefreshHp()
    {
        // Current over maximum HP drives the label, the fill (200 of 200 gives 1.0) and the low HP
        // effect.
        if (SEHCharacterManager.Instance.pPlayer != null)
        {
            CommonStb(ref mStbHp, SEHCharacterManager.Instance.pPlayer.GetCurHp(), SEHCharacterManager.Instance.pPlayer.GetCurTotalHp());
            RoleHp.SetText(mStbHp.ToString());
            RoleShow.image.fillAmount = ((float)SEHCharacterManager.Instance.pPlayer.GetCurHp() / (float)SEHCharacterManager.Instance.pPlayer.GetCurTotalHp());
            // The low warning turns on at 30 percent of the maximum or below, so with 200 max HP
            // the effect is on at 60 and lower. Energy and hunger use the same rule.
            if (SEHCharacterManager.Instance.pPlayer.GetCurHp() <= SEHCharacterManager.Instance.pPlayer.GetCurTotalHp() * 0.3)
            {
                HpEffect.SetActive(true);
            }
            else
            {
                HpEffect.SetActive(false);
            }
        }
    }
    /// <summary>
    /// 刷新玩家能量
    /// </summary>
    public void RefreshEnergy()
    {
        if (SEHCharacterManager.Instance.pPlayer != null)
        {
            CommonStb(ref mStbEne, SEHCharacterManager.Instance.pPlayer.GetCurEnergy(), SEHCharacterManager.Instance.pPlayer.GetCurTotalEnergy());
            EnergyNum.SetText(mStbEne.ToString());
            EnergyShow.image.fillAmount = ((float)SEHCharacterManager.Instance.pPlayer.GetCurEnergy() / (float)SEHCharacterManager.Instance.pPlayer.GetCurTotalEnergy());
            if (SEHCharacterManager.Instance.pPlayer.GetCurEnergy() <= SEHCharacterManager.Instance.pPlayer.GetCurTotalEnergy() * 0.3)
            {
                EnergyEffect.SetActive(true);
            }
            else
            {
                EnergyEffect.SetActive(false);
            }
        }
    }
    /// <summary>
    /// 刷新玩家饥饿值
    /// </summary>
    public void RefreshMeat()
    {
        if (SEHCharacterManager.Instance.pPlayer != null)
        {
            CommonStb(ref mStbHunger, SEHCharacterManager.Instance.pPlayer.GetCurHunger(), SEHCharacterManager.Instance.pPlayer.GetCurTotalHunger());
            MeatNum.SetText(mStbHunger.ToString());
            MeatShow.image.fillAmount = ((float)SEHCharacterManager.Instance.pPlayer.GetCurHunger() / (float)SEHCharacterManager.Instance.pPlayer.GetCurTotalHunger());
            if (SEHCharacterManager.Instance.pPlayer.GetCurHunger() <= SEHCharacterManager.Instance.pPlayer.GetCurTotalHunger() * 0.3)
            {
                MeatEffect.SetActive(true);
            }
            else
            {
                MeatEffect.SetActive(false);
            }
        }
    }
    /// <summary>
    /// 拼接字符串
    /// </summary>
    /// <param name="stb"></param>
    /// <param name="value1"></param>
    /// <param name="value2"></param>
    void CommonStb(ref StringBuilder stb,int value1,int value2)
    {
        // Clears the builder and writes the current value, a separator line and the maximum, so 45
        // of 200 becomes 45, a newline, the dash rule, a newline and 200.
        stb.Remove(0, stb.Length);
        stb.Append(value1);
        stb.Append("\n——\n");
        stb.Append(value2);
    }

    /// <summary>
    /// 刷新玩家经验值
    /// </summary>
    public void RefreshExperience()
    {
        // Below level 20 the target is ExperienceNum indexed by the current level, so level 5
        // reads entry 5; from level 20 up, the last entry is used.
        if (pd.pDLLevel < 20)
        {
            experienceNum.SetText(pd.DLExperience + "/" + ConfigDataT<DinosaurExperienceData>.dataMap[1].ExperienceNum[pd.pDLLevel]);
            experienceShow.image.fillAmount = ((float)pd.DLExperience / (float)ConfigDataT<DinosaurExperienceData>.dataMap[1].ExperienceNum[pd.pDLLevel]);
        }
        else
        {
            experienceNum.SetText(pd.DLExperience + "/" + ConfigDataT<DinosaurExperienceData>.dataMap[1].ExperienceNum[ConfigDataT<DinosaurExperienceData>.dataMap[1].ExperienceNum.Count - 1]);
            experienceShow.image.fillAmount = ((float)pd.DLExperience / (float)ConfigDataT<DinosaurExperienceData>.dataMap[1].ExperienceNum[ConfigDataT<DinosaurExperienceData>.dataMap[1].ExperienceNum.Count - 1]);
        }
        Level.SetText(pd.pDLLevel.ToString());
    }
    /// <summary>
    /// 受伤特效展示
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    public IEnumerator EffectHide(float time)
    {
        // Shows the hurt overlay and hides it again after the given delay; LimitUpdate starts this
        // when IsEffEct is set.
        HurtEff.Show();
        yield return new WaitForSeconds(time);
        HurtEff.Hide();
    }
    /// <summary>
    /// 设置方向
    /// </summary>
    /// <param name="type"></param>
    private void SetDirectionVal(EDirectionType type)
    {
        // Adding a direction already in the mask does nothing, so repeated joystick frames send no
        // duplicate notifications.
        if (IsContainDiretion(type))
        {
            return;
        }
        // Sets the type's bit, then removes the opposite direction, so Forward and Back, or Left
        // and Right, never stay set together. Setting Forward on a mask of 16 (Back) gives 18, and
        // removing Back leaves 2.
        mDirectionVal = mDirectionVal | (1 << ToInt(type));
        switch (type)
        {
            case EDirectionType.None:
                {
                    // For None the whole mask is cleared instead; the early return above already
                    // skips this when the mask is 0.
                    mDirectionVal = 0;
                    break;
                }
            case EDirectionType.Forward:
                {
                    RemoveDirectionVal(EDirectionType.Back);
                    break;
                }
            case EDirectionType.Left:
                {
                    RemoveDirectionVal(EDirectionType.Right);
                    break;
                }
            case EDirectionType.Right:
                {
                    RemoveDirectionVal(EDirectionType.Left);
                    break;
                }
            case EDirectionType.Back:
                {
                    RemoveDirectionVal(EDirectionType.Forward);
                    break;
                }
            default:
                break;
        }
        // The flags are recomputed from the mask, and then every active direction is notified
        // true, not only the one just added.
        GetAllDirection();

        if (mIsTurnForward)
        {
            SEHCharacterManager.Instance.pPlayer.NotifyForward(true);
        }
        if (mIsTurnBack)
        {
            SEHCharacterManager.Instance.pPlayer.NotifyBack(true);
        }
        if (mIsTurnLeft)
        {
            SEHCharacterManager.Instance.pPlayer.NotifyLeft(true);
        }
        if (mIsTurnRight)
        {
            SEHCharacterManager.Instance.pPlayer.NotifyRight(true);
        }
    }
    /// <summary>
    /// 删除方向
    /// </summary>
    /// <param name="type"></param>
    private void RemoveDirectionVal(EDirectionType type)
    {
        // Removing a direction not in the mask does nothing. Otherwise its bit is cleared and
        // every inactive direction is notified false.
        if (!IsContainDiretion(type))
        {
            return;
        }
        switch (type)
        {
            case EDirectionType.Forward:
            case EDirectionType.Left:
            case EDirectionType.Right:
            case EDirectionType.Back:
                mDirectionVal = mDirectionVal & (~(1 << ToInt(type)));
                break;
        }
        GetAllDirection();

        if (!mIsTurnForward)
        {
            SEHCharacterManager.Instance.pPlayer.NotifyForward(false);
        }
        if (!mIsTurnBack)
        {
            SEHCharacterManager.Instance.pPlayer.NotifyBack(false);
        }
        if (!mIsTurnLeft)
        {
            SEHCharacterManager.Instance.pPlayer.NotifyLeft(false);
        }
        if (!mIsTurnRight)
        {
            SEHCharacterManager.Instance.pPlayer.NotifyRight(false);
        }
    }
    /// <summary>
    /// 转换为int
    /// </summary>
    /// <param name="e"></param>
    /// <returns></returns>
    protected int ToInt(System.Enum e)
    {
        // For this int-based enum the hash code equals the member's value, so Left yields 2 as the
        // bit position.
        return (e.GetHashCode());
    }
    /// <summary>
    /// 是否包含
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    private bool IsContainDiretion(EDirectionType type)
    {
        bool isRet = false;
        // None counts as contained only when the whole mask is empty; other types test their own
        // bit, so Right checks 8.
        int checkBit = 1 << (int)type;
        if ((mDirectionVal == 0) && ((int)type == 0))
        {
            isRet = true;
        }
        else if ((mDirectionVal & checkBit) == checkBit)
        {
            isRet = true;
        }
        return isRet;
    }
    /// <summary>
    /// 获得所有方向
    /// </summary>
    private void GetAllDirection()
    {
        // Caches the four flags read by Update and by the notification steps in SetDirectionVal
        // and RemoveDirectionVal.
        mIsTurnLeft = IsContainDiretion(EDirectionType.Left);
        mIsTurnRight = IsContainDiretion(EDirectionType.Right);
        mIsTurnForward = IsContainDiretion(EDirectionType.Forward);
        mIsTurnBack = IsContainDiretion(EDirectionType.Back);
    }
}
