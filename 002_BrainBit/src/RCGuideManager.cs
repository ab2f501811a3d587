/*
 * Keeps tutorial progress for the player. Completion flags and the step count live in
 * RCPlayerData, and every setter here writes one value and then calls Save. Each display method
 * first checks its completion flag and the selected level, for example 5 for the hit guide and 10
 * for the boss guide. If the guide still applies, it sets up a section on the shared RCGuidePanel
 * and shows it. The slide, vertical and forbidden flags are kept only in memory; BossForbidden
 * sets two of them and the properties expose them to other code.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RCGuideManager : SingletonNoMono<RCGuideManager>
{
    //获取引导面板
    private RCGuidePanel mGuidePanel = null;
    /// <summary>
    /// SetFinishGuide resets this to None; the property setter accepts any value without checks.
    /// </summary>
    private EGuideType mCurGuideType = EGuideType.None;
    public EGuideType pCurGuideType {
        get { return mCurGuideType; }
        set { mCurGuideType = value; }
    }

    //是否正处于滑动引导
    private bool mIsInSlideGuide = false;
    public bool pIsInSlideGuide { get { return mIsInSlideGuide; } set { mIsInSlideGuide = value; } }

    //是否正处于上下弹射引导
    private bool mIsInVerticalGuide = false;
    public bool pIsInVerticalGuide { get { return mIsInVerticalGuide; } set { mIsInVerticalGuide = value; } }

    //是否禁止操作
    private bool mIsForbiddenAction = false;
    public bool pIsForbiddenAction { get { return mIsForbiddenAction; } set { mIsForbiddenAction = value; } }

    //获取引导面板
    private RCGuidePanel GetGuidePanel()
    {
        // The panel is created through the current game state on the first call and cached for all
        // later calls.
        if (mGuidePanel == null) {
            mGuidePanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<RCGuidePanel>();
        }
        return mGuidePanel;
    }

    //判定是否完成指引
    public bool IsFinishGuide()
    {
        return RCPlayerData.Instance.pIsFinishGuide;

    }

    /// <summary>
    /// 判定是否完成任务引导
    /// </summary>
    /// <returns></returns>
    public bool IsFinsihTaskGuide()
    {
        return RCPlayerData.Instance.pIsFinishTaskGuide;
    }

    //判定是否完成命中引导
    public bool IsFinishHitGuide()
    {
        return RCPlayerData.Instance.pIsFinishHitGuide;
    }

    //判定是否完成Boss引导
    public bool IsFinishBossGuide()
    {
        return RCPlayerData.Instance.pIsFinishBossGuide;
    }

    //判定是否完成主城引导
    public bool IsFinishHomeGuide()
    {
        return RCPlayerData.Instance.pIsFinishHomeGuide;
    }


    //完成引导
    public void SetFinishGuide()
    {
        // Order matters: the panel ends its guide, the type is cleared, and then the finished flag
        // is saved.
        var panel = GetGuidePanel();
        if (panel != null) {
            panel.GuideEnd();
        }
        mCurGuideType = EGuideType.None;
        FinishGuide();
    }
    private void FinishGuide()
    {
        RCPlayerData playerData = RCPlayerData.Instance;
        playerData.pIsFinishGuide = true;
        playerData.Save();
    }

    //完成任务引导
    public void SetFinishTaskGuide()
    {
        RCPlayerData playerData = RCPlayerData.Instance;
        playerData.pIsFinishTaskGuide = true;
        playerData.Save();
    }

    //获取引导步数
    public int GetFinishGuideStep()
    {
        return RCPlayerData.Instance.pFinishGuideStep;
    }

    //设置引导步数
    public void SetFinishGuideStep(int step)
    {
        RCPlayerData playerData = RCPlayerData.Instance;
        playerData.pFinishGuideStep = step;
        playerData.Save();
    }

    //完成主城引导
    public void SetFinishHomeGuide()
    {
        RCPlayerData playerData = RCPlayerData.Instance;
        playerData.pIsFinishHomeGuide = true;
        playerData.Save();
    }

    //显示引导页
    public void DisPlayGuidePanel(int step)
    {
        //判定完成指引
        if (IsFinishGuide()) {
            return;
        }

        //判定面板展示
        int finishStep = GetFinishGuideStep();
        // A saved step of 5 or more suppresses the panel even when the overall guide is not marked
        // finished.
        if (finishStep >= 5) {
            return;
        }

        var panel = GetGuidePanel();
        if (panel != null) {
            // Steps other than 1 and 2 skip direction setup but still show the panel as it is.
            switch (step) {
                case 1://方向右滑
                    panel.Right();
                    break;
                case 2://方向左滑
                    panel.Left();
                    break;
            }
            panel.Show();
        }
    }

    //显示任务指引图
    public void DisplayTaskGuide()
    {
        if (IsFinsihTaskGuide()) {
            return;
        }
        // The delay runs as a coroutine on GameInterface.Instance; the finished flag is checked
        // only before the wait.
        GameInterface.Instance.StartCoroutine(DealyDisplay());
    }
    IEnumerator DealyDisplay()
    {
        // After 0.2 seconds the task target section is set and the panel is shown.
        yield return new WaitForSeconds(0.2f);

        var panel = GetGuidePanel();
        if (panel != null) {
            panel.TaskTarget();
            panel.Show();
        }
    }

    /// <summary>
    /// 任务完成后
    /// </summary>
    public void DisplayTaskFinish()
    {
        if (IsFinsihTaskGuide()) {
            return;
        }
        // Same gate as DisplayTaskGuide but with no delay, showing the award section.
        var panel = GetGuidePanel();
        if (panel != null) {
            panel.TaskAward();
            panel.Show();
        }
    }


    public int GetCurLevel()
    {
        return RCPlayerData.Instance.pCurSelectLevel;
    }

    //Boss禁止操作
    public void BossForbidden()
    {
        // At level 5 with the hit guide unfinished, actions are forbidden; at level 10 with the
        // boss guide unfinished, vertical guide mode starts. Neither flag is cleared here.
        if (GetCurLevel() == 5 && !IsFinishHitGuide()) {
            mIsForbiddenAction = true;
        }
        else if(GetCurLevel() == 10 && !IsFinishBossGuide()) {
            mIsInVerticalGuide = true;
        }
    }

    //怪物命中之后
    public void DisplayMonsterHit(GameObject go = null)
    {
        if (IsFinishHitGuide()) {
            return;
        }

        // The hit guide applies only to level 5, so a hit at any other level does nothing.
        if (GetCurLevel() != 5) {
            return;
        }

        RCGuidePanel panel = GetGuidePanel();
        if (panel != null) {
            panel.MonsterHit();
            panel.Show();
        }
    }

    //Boss护盾
    public void DisplayBossShield()
    {
        if (IsFinishBossGuide()) {
            return;
        }

        if (GetCurLevel() != 10) {
            return;
        }
    }

    //Boss上升
    public void DisplayBossUp()
    {
        if (IsFinishBossGuide()) {
            return;
        }

        if (GetCurLevel() != 10) {
            return;
        }

        // The boss rise section is shown only on level 10 while the boss guide is unfinished.
        RCGuidePanel panel = GetGuidePanel();
        if (panel != null) {
            panel.BossUp();
            panel.Show();
        }
    }

    //提示瞄准打Boss
    public void DisplayBossAim()
    {
        if (IsFinishBossGuide()) {
            return;
        }

        if (GetCurLevel() != 10) {
            return;
        }

        // Same checks as DisplayBossUp, but the aim section is shown instead.
        RCGuidePanel panel = GetGuidePanel();
        if (panel != null) {
            panel.BossAim();
            panel.Show();
        }
    }


    public void SetFinishHitGuide()
    {
        RCPlayerData playerData = RCPlayerData.Instance;
        playerData.pIsFinishHitGuide = true;
        playerData.Save();
    }

    public void SetFinishBossGuide()
    {
        RCPlayerData playerData = RCPlayerData.Instance;
        playerData.pIsFinishBossGuide = true;
        playerData.Save();
    }


    /// <summary>
    /// 隐藏所有引导面板
    /// </summary>
    public void HideAllSection()
    {
        // Calling this creates the panel if it does not exist yet, because GetGuidePanel builds it
        // lazily.
        RCGuidePanel panel = GetGuidePanel();
        if (panel != null) {
            panel.HideAllSection();
        }
    }

    public void SlideGuideFinsih()
    {
    }

    IEnumerator DealyShowGift()
    {
        // After a 3 second wait, a fixed two-id gift list is requested with a final argument of 1
        // and no callback.
        yield return new WaitForSeconds(3);

        List<int> giftList = new List<int>();
        giftList.Add(213);
        giftList.Add(203);


        UIManager.Instance.GiftClickList(giftList, null , 1);
    }


    public void DisplayHomeGuide()
    {
    }


    public void BossFinalKill()
    {
        // The final-kill section is skipped whenever pIsFirstEndless is true, and otherwise only
        // level 99 shows it.
        if (RCPlayerData.Instance.pIsFirstEndless) {
            return;
        }

        if (GetCurLevel() != 99) {
            return;
        }

        RCGuidePanel panel = GetGuidePanel();
        if (panel != null) {
            panel.FinalKill();
            panel.Show();
        }


    }
}
