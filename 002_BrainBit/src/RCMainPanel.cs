/*
 * Runs the main menu panel. OnCreate looks up each widget once and sends every button click to
 * OnButtonClick. Each OnShow takes the role manager from the RCMainScene page, shows the saved
 * role and replays the in tweens of the three button groups. Start runs a gift offer and then the
 * out tweens; when the bottom group's out tween ends, FinishEvent saves the chosen role, hides
 * this panel and has RCMainScene play the transition into the game. SEHGameData.isClick is shared
 * with other pages: it blocks most buttons until OnShow clears it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.Events;
using GlobalDefine;
using UGUI;

public class RCMainPanel : UIBoxBase
{
    private UIButton giftTest;
    private UIImage advertisement;
    #region 界面上各类UI
    private UIButton OpenCardBtn;
    private UIButton DLInformation;


    private UIText physical;
    private UIButton Btnphysical;
    private UIText BestDic;
    private UIText ScoreBuffe; //棒棒糖
    private UIButton ButtonBuffe;
    /// <summary>
    /// Assigned nowhere in this class.
    /// </summary>
    private DateTime dt;

    private UIButton mBtnStart;                 //开始挑战
    private UIButton mBtnSLG;                   //策略
    private UIButton mBtnUpgrade;               //升级
    private UIButton mBtnRole;                  //换角
    private UIButton mBtnSetting;               //设置
    private UIButton mBtnShop;                  //商店
    private UIButton mBtnSign;                  //签到
    private UIButton mBtnActivity;              //活动
    private UIButton mBtnComplaint;             //投诉
    private UIButton mBtnAchievement;           //成就
    private UIButton mBtnMiddle;                //房间邀请
    private UIButton mBtnHouse;                 //房间
    private UIButton mBtnLevel;                 //关卡闯关
    private UIButton mBtnMore;                  //更多游戏
    private UIButton mRankBtn;                  //排行榜

    #region 排行榜

    private UIImage Rank;
    private UIText RankText;

    /// <summary>
    /// Assigned nowhere in this class.
    /// </summary>
    private float RankTimer;
    private UIImage mRoleName;

    #endregion

    private const string PATH = "Image/RCat/RCMainPanel/{0}";                 //角色路径
    private const string SLGPATH = "Image/RCat/RCSLGPanel/{0}";               //SLG娃娃界面字体路径

    private GameObject mFunBtns; //按钮父对象
    private GameObject mRolePoint; //娃娃皮肤的ROLE的点点运动代替

    /// <summary>
    /// Filled in OnCreate with the "Image" child of each child under CommonBtn/Points, in child
    /// order.
    /// </summary>
    private List<GameObject> mPointsList = new List<GameObject>();         //显示角色皮肤的点点

    /// <summary>
    /// Cached RCPlayerData singleton; it holds the selected level, the active role model and the
    /// scores this panel shows and saves.
    /// </summary>
    private RCPlayerData pd;

    private Timer mDisPlayTimer;

    /// <summary>
    /// Borrowed from RCMainScene in CreateMainScene. RCMainScene destroys it and sets its own
    /// reference to null on hide, so this copy is only valid while that page is shown.
    /// </summary>
    private CJRoleManage mRoleManager;

    #endregion

    /// <summary>
    /// Set to false after the first CommonPart call and never set back to true in this class.
    /// </summary>
    private bool mIsFirstMain = true;                       //初始打开主界面的标志
    private bool mIsOpenRoleAudio = true;                   //是否允许打开角色音效

    /// 角色管理脚本
    public CJRoleManage pRoleManager
    {
        get { return mRoleManager; }
    }

    //左上方需要展示的管理
    private List<UGUI.UITweenerBase> mInUIPosList;          //ui进入的位置
    /// <summary>
    /// Filled in parallel with mInUIPosList in the order BottomBtns, LeftTopBtns, RightTopBtns.
    /// Index 0 is the bottom group's out tween, the only one whose finish starts the game.
    /// </summary>
    private List<UGUI.UITweenerBase> mOutUIPosList;         //ui出来的位置
    /// <summary>
    /// Stops BtnStart_Func and StartUIAni from starting the out tweens again while they are
    /// running. Cleared in FinishEvent and on every OnShow.
    /// </summary>
    private bool mIsUIPlaying = false;                      //ui是否在动

    //显示提示的组件
    private UITitleTipInfo mUITitleTipInfo;

    public UITitleTipInfo pUITitleTipInfo
    {
        get { return mUITitleTipInfo; }
    }

    private UICoinDiamond mUICoinDiamond;
    private UIScoreInfo mUIScoreInfo;

    private UIButton mBtnHome;

    private UIButton mBtnLeft;
    private UIButton mBtnRight;
    private GameObject mObjCommonBtn;           //左右按钮的父对象

    //服务端
    private RCMainScene mMainScene;

    /// 是否允许打开角色音效
    public bool pIsOpenRoleAudio
    {
        // CreateMainScene reads this flag once. Setting it to false silences only the next show,
        // because CreateMainScene sets it back to true.
        set { mIsOpenRoleAudio = value; }
    }

    private UIText mTxtPhyTimer;
    /// <summary>
    /// Runs once per panel instance: it caches widgets and binds clicks. OnShow relies on the tween
    /// lists and the role name image found here.
    /// </summary>
    protected override void OnCreate()
    {
        DLInformation = GetElement<UIButton>("DLInfomation");
        DLInformation.OnBindEventClick(OnButtonClick);

        OpenCardBtn = GetElement<UIButton>("OpenCard");
        OpenCardBtn.OnBindEventClick(OnButtonClick);

        giftTest = GetElement<UIButton>("testGift");
        giftTest.OnBindEventClick(OnButtonClick);

        advertisement = GetElement<UIImage>("Image");

        Rank = GetElement<UIImage>("Rank");
        RankText = GetElement<UIText>("Rank/Text");

        // Kept as a raw GameObject.
        mFunBtns = transform.Find("FunBtns").gameObject;
        physical = GetElement<UIText>("Physical/Text");
        Btnphysical = GetElement<UIButton>("Physical");
        Btnphysical.OnBindEventClick(OnButtonClick);


        BestDic = GetElement<UIText>("BestDic/Text");
        ButtonBuffe = GetElement<UIButton>("BestDic/btnBuffr");
        ButtonBuffe.OnBindEventClick(OnButtonClick);
        ScoreBuffe = GetElement<UIText>("BestDic/btnBuffr/buffe");

        mBtnStart = GetElement<UIButton>("FunBtns/BottomBtns/StartContent/BtnStart");
        mBtnStart.OnBindEventClick(OnButtonClick);

        mBtnSLG = GetElement<UIButton>("FunBtns/BottomBtns/BtnSLG");
        mBtnSLG.OnBindEventClick(OnButtonClick);

        mBtnHouse = GetElement<UIButton>("FunBtns/BottomBtns/BtnHouse");
        mBtnHouse.OnBindEventClick(OnButtonClick);


        mBtnHome = GetElement<UIButton>("FunBtns/BottomBtns/BtnHome");
        mBtnHome.OnBindEventClick(OnButtonClick);

        mBtnLevel = GetElement<UIButton>("FunBtns/BottomBtns/LevelContent/BtnLevel");
        mBtnLevel.OnBindEventClick(OnButtonClick);

        mBtnComplaint = GetElement<UIButton>("FunBtns/LeftTopBtns/BtnComplaint");
        mBtnComplaint.OnBindEventClick(OnButtonClick);

        mBtnActivity = GetElement<UIButton>("FunBtns/LeftTopBtns/BtnActivity");
        mBtnActivity.OnBindEventClick(OnButtonClick);


        mBtnSign = GetElement<UIButton>("FunBtns/LeftTopBtns/BtnSign");
        mBtnSign.OnBindEventClick(OnButtonClick);

        mBtnUpgrade = GetElement<UIButton>("FunBtns/RightTopBtns/BtnUpgrade");
        mBtnUpgrade.OnBindEventClick(OnButtonClick);

        mBtnSetting = GetElement<UIButton>("FunBtns/LeftTopBtns/BtnSetting");
        mBtnSetting.OnBindEventClick(OnButtonClick);


        mBtnShop = GetElement<UIButton>("FunBtns/RightTopBtns/BtnShop");
        mBtnShop.OnBindEventClick(OnButtonClick);


        mBtnAchievement = GetElement<UIButton>("FunBtns/RightTopBtns/BtnAchievement");
        mBtnAchievement.OnBindEventClick(OnButtonClick);

        mBtnRole = GetElement<UIButton>("FunBtns/RightTopBtns/BtnRole");
        mBtnRole.OnBindEventClick(OnButtonClick);

        mBtnMore = GetElement<UIButton>("FunBtns/RightTopBtns/BtnMore");
        mBtnMore.OnBindEventClick(OnButtonClick);

        mBtnMiddle = GetElement<UIButton>("FunBtns/MiddleBtns/BtnMiddle");
        mBtnMiddle.OnBindEventClick(OnButtonClick);


        mBtnLeft = GetElement<UIButton>("CommonBtn/BtnLeft");
        mBtnLeft.OnBindEventClick(OnButtonClick);

        mBtnRight = GetElement<UIButton>("CommonBtn/BtnRight");
        mBtnRight.OnBindEventClick(OnButtonClick);

        mRankBtn = GetElement<UIButton>("FunBtns/BottomBtns/RankBtn");
        mRankBtn.OnBindEventClick(OnButtonClick);

        mObjCommonBtn = transform.Find("CommonBtn").gameObject;
        mRoleName = GetElement<UIImage>("Board/Name");

        mRolePoint = transform.Find("RolePoint").gameObject;

        // Must be set before OnShow, because CreateMainScene and Update read pd.
        pd = RCPlayerData.Instance;


        mInUIPosList = new List<UGUI.UITweenerBase>();
        mOutUIPosList = new List<UGUI.UITweenerBase>();

        //每个父对象有两个脚本，一个是进入屏幕的一个是出去屏幕的
        CommondAddUIGroup("FunBtns/BottomBtns");
        CommondAddUIGroup("FunBtns/LeftTopBtns");
        CommondAddUIGroup("FunBtns/RightTopBtns");

        #region 提示面板的新手引导
        mUITitleTipInfo = GetElement<UITitleTipInfo>("UITitleTipInfo");
        #endregion

        // Each child of Points is expected to have an "Image" child. Find returns null otherwise,
        // and .gameObject then throws.
        Transform points = transform.Find("CommonBtn/Points");
        for (int i = 0, count = points.childCount; i < count; i++)
        {
            mPointsList.Add(points.GetChild(i).Find("Image").gameObject);
        }

        mUIScoreInfo = GetElement<UIScoreInfo>("FunBtns/UIScoreInfo");
        mUICoinDiamond = GetElement<UICoinDiamond>("FunBtns/UICoinDiamond");
        mTxtPhyTimer = GetElement<UIText>("Physical/TxtPhyTimer");
    }

    /// <summary>
    /// Takes the first two UITweenerBase components on the node: index 0 moves the group onto the
    /// screen and index 1 moves it off. A node with fewer than two throws an index error here.
    /// </summary>
    private void CommondAddUIGroup(string node)
    {
        UITweenerBase[] uiTwList = transform.Find(node).GetComponents<UITweenerBase>();
        mInUIPosList.Add(uiTwList[0]);      //这个父对象的进入屏幕的脚本
        mOutUIPosList.Add(uiTwList[1]);     //这个父对象的出屏幕的脚本
    }

    /// <summary>
    /// Registered on the bottom group's out tween by BtnStart_Func or StartUIAni. Removing all
    /// finish callbacks first means the next start registers exactly one FinishEvent again, not one
    /// more per press.
    /// </summary>
    private void FinishEvent(UGUI.UITweenerBase ui)
    {
        mOutUIPosList[0].RemoveAllOnFinished();
        StartFunc();
        mIsUIPlaying = false;
    }

    /// <summary>
    /// Order matters: CreateMainScene sets the role manager before anything plays role audio. Out
    /// tweens are disabled before the in tweens restart so a tween left over from the last start
    /// does not move the groups again.
    /// </summary>
    protected override void OnShow()
    {
        base.OnShow();

        if (mUICoinDiamond != null)
        {
            mUICoinDiamond.Hide();
        }

        CreateMainScene();

        mIsUIPlaying = false;
        for (int i = 0, count = mOutUIPosList.Count; i < count; i++)
        {
            mOutUIPosList[i].enabled = false;
        }

        InUIEffect();

        CommonPart();

        // Clears the click lock set by buttons that opened another page, so the guarded buttons
        // respond again once the menu is back.
        SEHGameData.Instance.isClick = false;

        // When the sign check passes, SignFunC is called, and it currently does nothing.
        if (pd.CheckSignDate())
        {
            SignFunC();
        }

        // The advertisement image follows whatever SEHGameData.ShowAd(1) returns on each show.
        if (SEHGameData.Instance.ShowAd(1))
        {
            advertisement.Show();
        }
        else
        {
            advertisement.Hide();
        }
    }

    /// <summary>
    /// 不能够合成在UInBoxBase中的部分
    /// </summary>
    private void CommonPart()
    {
        //按钮管理
        if (SingletonNoMono<SystemCaller>.Instance.GameAct_Function() == 0)
        {
            mBtnActivity.Hide();
        }
        else
        {
            mBtnActivity.Show();
        }

        if (SingletonNoMono<SystemCaller>.Instance.TouShu_Ctl() == 0)
        {
            mBtnComplaint.Hide();
        }
        else
        {
            mBtnComplaint.Show();
        }

        mBtnMore.Hide();
        if (SingletonNoMono<SystemCaller>.Instance.MoreGame_Function() == 1)
        {
            mBtnMore.Show();
        }

        // The guide check runs on every show, not only the first.
        Guide();
        mIsFirstMain = false;

        mUITitleTipInfo.Show();
    }

    /// <summary>
    /// Opens the gift test page without using the mGiftTestPanel cache.
    /// </summary>
    void Test()
    {
        RCGiftTestPanel rIt = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<RCGiftTestPanel>();
        if (rIt != null)
        {
            rIt.Show();
        }
    }

    /// <summary>
    /// 没关闭提示：新引导
    /// </summary>
    private void Guide()
    {
        // The guide panel opens and starts its main-menu step only while RCGuideManager reports
        // the guide unfinished.
        RCGuideManager rguide = SingletonNoMono<RCGuideManager>.Instance;
        if (!rguide.IsFinishGuide())
        {
            RCGuidePanel panel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<RCGuidePanel>();
            if (panel != null)
            {
                panel.Show();
                panel.MainStart();
            }
        }
    }

    /// <summary>
    /// Stops the current role's idle audio, so mRoleManager must still be valid here.
    /// StopAllCoroutines also cancels any pending left/right role switch that DealyDisplayChange
    /// started.
    /// </summary>
    protected override void OnHide()
    {
        base.OnHide();
        if (mUIScoreInfo != null)
        {
            mUIScoreInfo.Hide();
        }

        if (mUICoinDiamond != null)
        {
            mUICoinDiamond.Hide();
        }

        ControlRoleAudio(false);

        StopAllCoroutines();

        mUITitleTipInfo.Hide();
    }

    /// <summary>
    /// 无尽模式开始
    /// </summary>
    /// <param name="level"></param>
    /// <param name="giftId"></param>
    private void EndlessStart(int level, int giftId)
    {
        // The level is stored before the gift offer, so it is already set when the callback starts
        // the game.
        pd.pCurSelectLevel = level;
        List<int> giftIds = new List<int>();
        giftIds.Add(giftId);
        // The callback ignores its bool, so the round starts whatever result the offer reports.
        UIManager.Instance.GiftClickList(giftIds, delegate(bool result)
        {
            // The gift offer paused the world that the round is to run in.
            TimeManager.Instance.GameResume();
            SceneSectionManager.Instance.StartGamePre(level);
            // Starts the out tweens that lead to FinishEvent and then StartFunc.
            BtnStart_Func();
        });
    }

    /// <summary>
    /// Two stages. The first block runs only while isClick is false; it stops role audio and
    /// handles start, settings, shop, sign, activity, complaint, right, upgrade/buff, achievement
    /// and more. The second block runs on every click, whatever isClick is, and handles left, gift
    /// test and the DL info page.
    /// </summary>
    protected override void OnButtonClick(GameObject go)
    {
        if (!SEHGameData.Instance.isClick)
        {
            //关闭Role音效
            ControlRoleAudio(false);

            // The first endless run gets level 0 with gift 203; later runs get level 99 with gift
            // 214.
            if (go == mBtnStart.gameObject)
            {
                pd.pClickStartNum++;
                if (pd.pIsFirstEndless)
                {
                    EndlessStart(0, 203);
                }
                else
                {
                    EndlessStart(99, 214);
                }
            }
            else if (go == mBtnSetting.gameObject)
            {
                SEHGameData.Instance.isClick = true;
                RCSettingPanel p = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<RCSettingPanel>();
                if (p != null)
                {
                    p.Show();
                    // When the settings page calls back, the role audio that was stopped at the
                    // top of this block plays again.
                    p.SetAction((falg) =>
                    {
                        ControlRoleAudio(true);
                    });
                }
            }
            else if (go == mBtnShop.gameObject)
            {
                SEHGameData.Instance.isClick = true;
            }
            else if (go == mBtnSign.gameObject)
            {
                SEHGameData.Instance.isClick = true;
                SignFunC();
            }
            else if (go == mBtnActivity.gameObject)
            {
                // Rechecks the same switch CommonPart used, so a visible button with a changed
                // switch shows the confirm tip.
                if(SingletonNoMono<SystemCaller>.Instance.GameAct_Function()==1)
                {
                    SingletonNoMono<SystemCaller>.Instance.GameActStart_Function();
                }
                else
                {
                    UIManager.Instance.ShowTip(null, null, EnumDataDef.TipType.Confirm, "暂无活动，敬请期待");
                }
            }
            else if (go == mBtnComplaint.gameObject)
            {
                RCComplaintPanel p = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<RCComplaintPanel>();
                if (p != null)
                {
                    p.Show();
                }
            }
            else if (go == mBtnRight.gameObject)
            {
                // Right moves the role carousel one step through a coroutine on this panel.
                MoveLeftRight(true);
            }
            else if (go == mBtnUpgrade.gameObject || go == ButtonBuffe.gameObject)
            {
                // Upgrade and the buff button share this branch: they lock clicks and dismiss the
                // title tip.
                SEHGameData.Instance.isClick = true;
                mUITitleTipInfo.Hide();
                mUITitleTipInfo.Clear();
            }
            else if (go == mBtnAchievement.gameObject)
            {
                SEHGameData.Instance.isClick = true;
                mUITitleTipInfo.Hide();
                mUITitleTipInfo.Clear();
            }
            else if (go == mBtnRole.gameObject)
            {

            }
            else if (go == mBtnHome.gameObject)
            {
                
            }

            else if (go == mBtnMore.gameObject)
            {
                SingletonNoMono<SystemCaller>.Instance.MoreGameStart_Function();
            }

        }

        if (go == mBtnLeft.gameObject)
        {
            MoveLeftRight(false);
        }

        else if (go == mBtnLevel.gameObject)
        {
            
        }
        else if (go == Btnphysical.gameObject)
        {

        }
        else if (go == mRankBtn.gameObject)
        {
            
        }
        else if (go == giftTest.gameObject)
        {
			// Each callback opens the next offer, so gifts 201, 202, 203, 204, 206, 210, 212, 214
			// and 219 appear one at a time. Each offer opens only after the previous one calls
			// back; the results are ignored.
			UIManager.Instance.GiftClick(201, (flag) =>
			{
				UIManager.Instance.GiftClick(202, (flag1) =>
				{
					UIManager.Instance.GiftClick(203, (flag2) =>
					{
						UIManager.Instance.GiftClick(204, (flag3) =>
						{
							UIManager.Instance.GiftClick(206, (flag4) =>
							{
								UIManager.Instance.GiftClick(210, (flag5) =>
								{
									UIManager.Instance.GiftClick(212, (flag6) =>
									{
										UIManager.Instance.GiftClick(214, (flag7) =>
										{
											UIManager.Instance.GiftClick(219, (flag9) =>
											{
											});
										});
									});
								});
							});
						});
					});
				});
			});
        }
        else if (go == OpenCardBtn.gameObject)
        {
            
        }
        else if (go == DLInformation.gameObject)
        {
            DLInformationPanel DLInformationPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<DLInformationPanel>();
            if (DLInformationPanel != null)
            {
                DLInformationPanel.Show();
            }
            
        }
    }

    public void SignFunC()
    {
    }

    /// <summary>
    /// 开始按钮响应函数，将UI状态开始放置的左侧，不需要页面管理。打开了本页面，要不就是这个界面上的UI从上面飞下来，要不就是有的界面消失
    /// </summary>
    public void BtnStart_Func()
    {
        mUITitleTipInfo.Hide();
        mUITitleTipInfo.Clear();

        //目前UI进入加载是只有一个第一个更新，这里马上注册事件，是为了防止有UI还没更新
        if (!mIsUIPlaying)
        {
            mOutUIPosList[0].AddOnFinished(FinishEvent);
            mIsUIPlaying = true;
            ResetUIPosAni();
        }
    }

    /// <summary>
    /// Same steps as BtnStart_Func.
    /// </summary>
    private void StartUIAni()
    {
        mUITitleTipInfo.Hide();
        mUITitleTipInfo.Clear();

        //目前UI进入加载是只有一个第一个更新，这里马上注册事件，是为了防止有UI还没更新
        if (!mIsUIPlaying)
        {
            mOutUIPosList[0].AddOnFinished(FinishEvent);
            mIsUIPlaying = true;
            ResetUIPosAni();
        }
    }

    /// <summary>
    /// Runs when the bottom out tween finishes. It stores the model the player is viewing as the
    /// in-game model; int.Parse throws if the model name is not numeric. It saves player data, then
    /// hides this panel before the scene effect starts.
    /// </summary>
    private void StartFunc()
    {
        SingletonNoMono<MainSceneDef>.Instance.StopAllRoleAudio();

        pd.pInGameModelName = int.Parse(mRoleManager.GetCurModelName());

        pd.Save();

        Hide();  //打开游戏页面 

        StartWithoutLoading();     //打开游戏界面
    }

    /// <summary>
    /// The transition coroutine runs on RCMainScene, so this panel's StopAllCoroutines in OnHide,
    /// which ran just before, does not cancel it.
    /// </summary>
    private void StartWithoutLoading()
    {
        mMainScene.PlayEffect("EUI_00_06");
        ActivityOnlineCtl.Instance.pIsGame = true;
        ActivityOnlineCtl.Instance.pIsGameBack = true;
        ActivityOnlineCtl.Instance.pFreeGiftCount = 0;
    }

    /// <summary>
    /// If the main scene page or its role manager is missing, the method returns before activating
    /// a model or setting the name sprite. Later calls that use mRoleManager then need it set
    /// another way.
    /// </summary>
    public void CreateMainScene()
    {
        mMainScene = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<RCMainScene>();

        if (mMainScene != null)
        {
            mRoleManager = mMainScene.pRoleManager;
        }

        if (mRoleManager == null)
        {

            return;
        }

        mRoleManager.ActiveModel(pd.pInGameModelName.ToString());

        if (mIsOpenRoleAudio)
        {
            ControlRoleAudio(true);
        }
        else
        {
            mIsOpenRoleAudio = true;
        }

        // The sprite path is PATH with the role's nameId from RCRoleInfoData, keyed by the in-game
        // model; a nameId of 3 gives "Image/RCat/RCMainPanel/3". A model with no entry in dataMap
        // throws.
        mRoleName.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(PATH, ConfigDataT<RCRoleInfoData>.dataMap[pd.pInGameModelName].nameId)));
    }

    /// <summary>
    /// Runs every frame. The buff label is refreshed even while mRoleManager is null. The
    /// best-score label waits until a role manager exists.
    /// </summary>
    void Update()
    {
        // The bracketed pair is combined before "X" is prefixed. Toolid must be a key of the
        // RCToolData map, or the lookup throws each frame.
        ScoreBuffe.SetText("X" + (RCPlayerData.Instance.pBufferScore + ConfigDataT<RCToolData>.dataMap[SEHGameData.Instance.Toolid].Score));
        if (mRoleManager == null)
        {
            return;
        }
        BestDic.SetText(pd.pBestScore.ToString());
    }

    private RCGiftTestPanel mGiftTestPanel;
    /// <summary>
    /// Creates the gift test page on first use and returns the same instance afterwards.
    /// </summary>
    private RCGiftTestPanel GetGiftTestPanel()
    {
        if (mGiftTestPanel==null)
        {
            mGiftTestPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<RCGiftTestPanel>();
        }

        return mGiftTestPanel;
    }

    private void DisplayCutPanel(bool isRight = true)
    {
        RCCutPanel pCutPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<RCCutPanel>();

        if (pCutPanel != null)
        {
            pCutPanel.Show();
        }
    }

    /// <summary>
    /// Reads the id of the role now in front. A locked role makes the cut page hide again; an
    /// unlocked role plays its switch audio.
    /// </summary>
    public void DisplayRolePanel()
	{
		if(!pd.GetRoleUnlock(int.Parse(mRoleManager.GetCurrentId())))
		{
			RCCutPanel pCutPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<RCCutPanel>();
			
			if (pCutPanel != null)
			{
				pCutPanel.Hide();
			}
		}
		else
		{
			SingletonNoMono<MainSceneDef>.Instance.PlaySwitchRoleAudio(int.Parse(mRoleManager.GetCurModelName()));
		}
	}

    /// <summary>
    /// 进入UI动画，都播放第一个就可以。
    /// </summary>
    public void InUIEffect()
    {
        for (int i = 0, count = mInUIPosList.Count; i < count; i++)
        {
            mInUIPosList[i].enabled = true;
            mInUIPosList[i].ResetToBeginning();
        }
    }

    /// <summary>
    /// 控制出去的UI动画
    /// </summary>
    private void ResetUIPosAni()
    {
        for (int i = 0, count = mOutUIPosList.Count; i < count; i++)
        {
            mOutUIPosList[i].enabled = true;
            mOutUIPosList[i].ResetToBeginning();
        }
    }

    public void PlayEffetUI(string name)
    {
        
    }



	public void HideEffect(string name, float time)
	{
		StartCoroutine(DealyHideEffect(name, time));
	}
	private IEnumerator DealyHideEffect(string name, float time)
	{
		yield return new WaitForSeconds(time);

	}

    /// <summary>
    /// Shows the "Image" child of the level button when isMask is true and hides it otherwise.
    /// </summary>
    private void SetBtnStartUI(bool isMask = false)
    {
        if (isMask)
        {
            mBtnLevel.transform.Find("Image").gameObject.SetActive(true);
        }
        else
        {
            mBtnLevel.transform.Find("Image").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 看合体技后跳转选中的角色
    /// </summary>
    /// <param name="id"></param>
    public void JumpToTrialRole(int id)
    {
        mRoleManager.ActiveModel(id.ToString());
        DisplayRolePanel();
    }

    #region 左右切换: isright表示向右切换
    /// <summary>
    /// 左右按钮控制左右切换
    /// </summary>
    /// <param name="isRight"></param>
    private void MoveLeftRight(bool isRight = true)
    {
        StartCoroutine(DealyDisplayChange(isRight));
    }

    /// <summary>
    /// Shows the cut page first, then yields until a later frame before moving the carousel and
    /// rechecking the unlock state, so the move happens after the cut page has had a frame.
    /// </summary>
    private IEnumerator DealyDisplayChange(bool isRight)
    {
        DisplayCutPanel(isRight);
        yield return new WaitForSeconds(0.0f);
        if (isRight)
        {
            mRoleManager.MoveRight();
        }
        else
        {
            mRoleManager.MoveLeft();
        }

        DisplayRolePanel();
    }
    #endregion

    /// <summary>
    /// 控制主界面角色音效
    /// </summary>
    public void ControlRoleAudio(bool isPlay = true)
    {
        if (isPlay)
        {
            SingletonNoMono<MainSceneDef>.Instance.PlaySwitchRoleAudio(int.Parse(mRoleManager.GetCurModelName()));
        }
        else
        {
            SingletonNoMono<MainSceneDef>.Instance.StopIdleRoleAudio(int.Parse(mRoleManager.GetCurModelName()));
        }
        
    }

    /// <summary>
    /// 回家响应函数
    /// </summary>
    private void OnDisplayHome()
    {
        if (mUIScoreInfo.pIsContent)
        {
            return;
        }

        ControlRoleAudio(false);
    }
}
