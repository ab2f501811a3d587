/*
 * Drives a tutorial overlay with one child section per guide step under "Section", each named
 * after an EGuideType value. OnCreate binds every button to OnButtonClick and builds the section
 * list. Each public step method shows just its own section through CommonPart, brings the panel to
 * the front and records the step in RCGuideManager; most steps also pause the game. Button clicks
 * either move on to the next step or hide the panel, usually resuming time with GameResumeSpecial
 * and, for some, recording the finished guide in RCGuideManager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RCGuidePanel : UIBoxBase
{
    private UIButton mBtnHome;
    private UIButton mBtnHomeBuy;
    private UIButton mBtnHomeClose;
    private UIButton mBtnTarget;
    private UIButton mBtnProcess;
    private UIButton mBtnAward;
    private UIButton mBtnHit;
    private UIButton mBtnAim;
    private UIButton mBtnFinalKill;
    private List<GameObject> mSectionList;
    private EGuideType mGuideType = EGuideType.None;

    protected override void OnCreate()
    {
        // The container stays active from here on; visibility is then controlled per section
        // through mSectionList.
        GameObject tempSection = transform.Find("Section").gameObject;
        tempSection.SetActive(true);

        mBtnHome = GetElement<UIButton>("Section/Home/BtnHome");
        // Only the three home-guide buttons turn NeedAnimate off; the task and battle buttons keep
        // their default.
        mBtnHome.NeedAnimate = false;
        mBtnHome.OnBindEventClick(OnButtonClick);
        mBtnHomeBuy = GetElement<UIButton>("Section/HomeBuy/BtnHomeBuy");
        mBtnHomeBuy.NeedAnimate = false;
        mBtnHomeBuy.OnBindEventClick(OnButtonClick);
        mBtnHomeClose = GetElement<UIButton>("Section/HomeClose/BtnHomeClose");
        mBtnHomeClose.NeedAnimate = false;
        mBtnHomeClose.OnBindEventClick(OnButtonClick);
        mBtnTarget = GetElement<UIButton>("Section/TaskTarget/BtnTarget");
        mBtnTarget.OnBindEventClick(OnButtonClick);
        mBtnProcess = GetElement<UIButton>("Section/TaskProcess/BtnProcess");
        mBtnProcess.OnBindEventClick(OnButtonClick);
        mBtnAward = GetElement<UIButton>("Section/TaskAward/BtnAward");
        mBtnAward.OnBindEventClick(OnButtonClick);
        mBtnHit = GetElement<UIButton>("Section/MonsterHit/BtnHit");
        mBtnHit.OnBindEventClick(OnButtonClick);
        mBtnAim = GetElement<UIButton>("Section/BossAim/BtnAim");
        mBtnAim.OnBindEventClick(OnButtonClick);
        mBtnFinalKill = GetElement<UIButton>("Section/FinalKill/BtnFinalKill");
        mBtnFinalKill.OnBindEventClick(OnButtonClick);

        mSectionList = new List<GameObject>();
        GameObject tempG = null;
        // Adds one entry per EGuideType value except None, in Enum.GetValues order. Every such
        // name must match a child of Section, because Find returns null otherwise and .gameObject
        // then throws. CommonPart indexes this list by the enum's integer value, so each value
        // must equal its position here; for example, if Main is 0 it must be the first non-None
        // value.
        foreach (EGuideType tempType in Enum.GetValues(typeof(EGuideType)))
        {
            if (tempType != EGuideType.None)
            {
                tempG = transform.Find("Section/" + tempType.ToString()).gameObject;
                mSectionList.Add(tempG);
            }
        }
        HideAllSection();
    }

    protected override void OnHide()
    {
        base.OnHide();
        // Clearing every section on hide means the next Show starts blank until a step method
        // picks a section.
        HideAllSection();
    }

    public void HideAllSection()
    {
        for (int i = 0; i < mSectionList.Count; i++)
        {
            mSectionList[i].SetActive(false);
        }
    }

    private void CommonPart(EGuideType tempType)
    {
        HideAllSection();
        mSectionList[(int)tempType].SetActive(true);
        // Moving the panel to the last sibling draws it above the other UI under the same parent.
        transform.SetAsLastSibling();
        mGuideType = tempType;
        // Stores the step in RCGuideManager so the shared guide state matches the visible section.
        SingletonNoMono<RCGuideManager>.Instance.pCurGuideType = mGuideType;
    }

    public void MainStart()
    {
        CommonPart(EGuideType.Main);
        // Reports the guide start as "1"; GuideEnd reports "2" under the same category and action.
        SingletonNoMono<SystemCaller>.Instance.OnEvent("useract", "guide", "1");
        SingletonNoMono<RCGuideManager>.Instance.pIsInSlideGuide = true;
        // GuideGift writes the gift flag 0.4 seconds later.
        StartCoroutine(GuideGift());
    }
    public void Home()
    {
        CommonPart(EGuideType.Home);
    }
    public void HomeBuy()
    {
        CommonPart(EGuideType.HomeBuy);
    }
    public void HomeClose()
    {
        CommonPart(EGuideType.HomeClose);
    }
    public void Right()
    {
        CommonPart(EGuideType.Right);
        // Right, Left, the task steps, BossUp, BossAim and FinalKill pause the game after showing
        // their section. The task, aim and final-kill buttons resume it with GameResumeSpecial.
        TimeManager.Instance.GamePause();
    }
    public void Left()
    {
        CommonPart(EGuideType.Left);
        TimeManager.Instance.GamePause();
    }
    public void TaskTarget()
    {
        CommonPart(EGuideType.TaskTarget);
        TimeManager.Instance.GamePause();
    }
    public void TaskProcess()
    {
        CommonPart(EGuideType.TaskProcess);
        TimeManager.Instance.GamePause();
    }
    public void TaskAward()
    {
        CommonPart(EGuideType.TaskAward);
        TimeManager.Instance.GamePause();
    }
    public void GuideEnd()
    {
        Hide();
        SingletonNoMono<SystemCaller>.Instance.OnEvent("useract", "guide", "2");
    }
    public void MonsterHit()
    {
        // MonsterHit clears the forbidden-action flag and, unlike the battle steps, leaves time
        // running.
        SingletonNoMono<RCGuideManager>.Instance.pIsForbiddenAction = false;
        CommonPart(EGuideType.MonsterHit);
    }
    public void BossUp()
    {
        CommonPart(EGuideType.BossUp);
        TimeManager.Instance.GamePause();
    }
    public void BossAim()
    {
        CommonPart(EGuideType.BossAim);
        TimeManager.Instance.GamePause();
    }
    public void FinalKill()
    {
        CommonPart(EGuideType.FinalKill);
        TimeManager.Instance.GamePause();
    }

    protected override void OnButtonClick(GameObject go)
    {
        // 主线任务
        if (go == mBtnTarget.gameObject)
        {
            // Moves from the target step straight to the process step, and the game stays paused
            // because TaskProcess pauses again.
            TaskProcess();
        }
        else if (go == mBtnProcess.gameObject)
        {
            Hide();
            TimeManager.Instance.GameResumeSpecial();
        }
        else if (go == mBtnAward.gameObject)
        {
            Hide();
            TimeManager.Instance.GameResumeSpecial();
            SingletonNoMono<RCGuideManager>.Instance.SetFinishTaskGuide();
        }
        // 击打猎物 Boss
        else if (go == mBtnHit.gameObject)
        {
            Hide();
            TimeManager.Instance.GameResumeSpecial();
            SingletonNoMono<RCGuideManager>.Instance.SetFinishHitGuide();
        }
        else if (go == mBtnAim.gameObject)
        {
            Hide();
            TimeManager.Instance.GameResumeSpecial();
            SingletonNoMono<RCGuideManager>.Instance.SetFinishBossGuide();
            SingletonNoMono<RCGuideManager>.Instance.pIsInVerticalGuide = false;
        }
        // 引导购买家园
        else if (go == mBtnHome.gameObject)
        {
            RCMainPanel tempMainPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<RCMainPanel>();
            // Nothing happens if the main panel can't be obtained.
            if (tempMainPanel != null)
            {
                // Role audio is turned off first. The Hide and Show pair then cycles the panel
                // before HomeBuy selects its section and brings it to the front.
                tempMainPanel.ControlRoleAudio(false);
                Hide();
                Show();
                HomeBuy();
                transform.SetAsLastSibling();
            }
        }
        // 购买引导 - 完成家园购买
        else if (go == mBtnHomeBuy.gameObject)
        {
            // Only this button records the home guide as finished; the close button just hides the
            // panel.
            SingletonNoMono<RCGuideManager>.Instance.SetFinishHomeGuide();
            Hide();
        }
        else if (go == mBtnHomeClose.gameObject)
        {
            Hide();
        }
        else if (go == mBtnFinalKill.gameObject)
        {
            Hide();
            TimeManager.Instance.GameResumeSpecial();
        }
    }

    IEnumerator GuideGift()
    {
        yield return new WaitForSeconds(0.4f);
        // Whatever DropC_Function returns, the first-guide-gift flag is then set and saved.
        if (SingletonNoMono<SystemCaller>.Instance.DropC_Function() == 1)
        {
        }
        RCPlayerData.Instance.pIsFirstGuideGift = true;
        RCPlayerData.Instance.Save();
    }


    public void DisplayHomeGuide()
    {
        // Shows the Home step only for players whose saved data hasn't finished the home guide, so
        // calling it after completion does nothing.
        if (!RCPlayerData.Instance.pIsFinishHomeGuide)
        {
            Home();
        }
    }


}
