/*
 * End-of-round panel that shows either the pass view or the failure summary, and restarts the
 * round from its replay button. initVic picks the view and records the outcome. OnShow freezes
 * time, fills the summary from the round's counters and then clears them. Replay resets the round,
 * restarts the characters, grants the win reward after a pass, refreshes the main panel's HP,
 * energy and meat displays and resets the game clock before closing.
 */
using UnityEngine;
using System.Collections.Generic;
using JaldeLio.Table;
using JaldeLio;
using JaldeLio.UI;

public class DLVictoryPanel : UIBoxBase
{
    RCPlayerData pd = RCPlayerData.Instance;

    DLMainPanel DLMainPanel;
    GameObject Pass;
    GameObject Faild;
    UIButton RebornBtn;

    bool IsVic;

    //通关信息
    UIText SaveTime;
    UIText EatNum;
    UIText HpNum;
    UIText BitText;
    UIText WipeNum;
    UIText GoldNum;

    protected override void OnCreate()
    {
        Pass = transform.Find("Pass").gameObject;
        Faild = transform.Find("Failed").gameObject;
        RebornBtn = GetElement<UIButton>("RePlay");
        RebornBtn.OnBindEventClick(OnButtonClick);
        // Main panel reference kept so replay can refresh its HP, energy and meat displays.
        DLMainPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<DLMainPanel>();

        SaveTime = GetElement<UIText>("Failed/BG/Save/Num");
        EatNum = GetElement<UIText>("Failed/BG/Eat/Num");
        HpNum = GetElement<UIText>("Failed/BG/Hp/Num");
        BitText = GetElement<UIText>("Failed/BG/Bit");
        WipeNum = GetElement<UIText>("Failed/BG/WipeOut/Num");
        GoldNum = GetElement<UIText>("Failed/BG/Gold/Num");

    }

    protected override void OnButtonClick(GameObject go)
    {
        if (go == RebornBtn.gameObject)
        {
            SingletonNoMono<SEHComponent>.Instance.ResetGameRound();
            SEHCharacterManager.Instance.Start();

            // Rewards are given only after a pass: 100 of prop 20004 and 1000 of prop 20005, added
            // after the round reset.
            if (IsVic)
            {
                int GoldMax = 0;
                foreach (KeyValuePair<int, int> p in SingletonNoMono<SEHComponent>.Instance.pDicGameidKill)
                {
                    for (int i = 0; i < p.Value; i++)
                    {
                        GoldMax += ConfigDataT<DlData>.dataMap[p.Key].getNum[pd.pDLLevel];
                    }
                }

                pd.AddAll(20004, 100);
                pd.AddAll(20005, 1000);
            }


            DLMainPanel.RefreshHp();
            DLMainPanel.RefreshEnergy();
            DLMainPanel.RefreshMeat();

            // Sets mGameTime back to pGameCount for the new round.
            MonoSingleton<ActivityOnlineCtl>.Instance.mGameTime = MonoSingleton<ActivityOnlineCtl>.Instance.pGameCount;
            SingletonNoMono<SystemCaller>.Instance.OnEvent("RePlay","0","0");
            Hide();

        }

    }
    /// <summary>
    /// Switches between the Pass and Failed objects and stores the outcome that the replay button
    /// reads. The win sound plays only on a pass.
    /// </summary>
    public void initVic(bool isPass)
    {
        IsVic = isPass;
        if (isPass)
        {
            SEHAudioManager.Instance.PlayAudio("win", false, true, AudioType.Sound);

            Pass.SetActive(true);
            Faild.SetActive(false);
        }
        else
        {
            Pass.SetActive(false);
            Faild.SetActive(true);
        }

    }
    protected override void OnShow()
    {
        base.OnShow();
        Time.timeScale = 0;
        // RefreshUI runs before HPUseNum and EatNum are zeroed, so the summary shows the finished
        // round's counts; the component is notified of the reset afterwards.
        RefreshUI();
        pd.HPUseNum = 0;
        pd.EatNum = 0;
        SingletonNoMono<SEHComponent>.Instance.NotifyReset();
    }


    void RefreshUI()
    {
        int GoldMax = 0;

        // Time left of a 900-second round. For example, mGameTime 125 gives 775, shown as 12:55
        // (775 / 60 = 12, 775 % 60 = 55), with each part padded to two digits.
        int SaveTimeval = 900 - ((int)MonoSingleton<ActivityOnlineCtl>.Instance.mGameTime);
        string mSeconds;
        string mMinutes;
        if ((SaveTimeval / 60) < 10)
        {
            mSeconds = "0" + (SaveTimeval / 60);
        }
        else
        {
            mSeconds = "" + (SaveTimeval / 60);
        }
        if (SaveTimeval % 60 < 10)
        {
            mMinutes = "0" + (SaveTimeval % 60);
        }
        else
        {
            mMinutes = "" + (SaveTimeval % 60);
        }
        SaveTime.SetText(mSeconds + ":" + mMinutes);
        EatNum.SetText(pd.EatNum + "");
        HpNum.SetText(pd.HPUseNum + "");

        // Shows "time's up" only when the clock ran out with fewer than 100 kills. Otherwise it
        // names the monster recorded as the killer.
        if (MonoSingleton<ActivityOnlineCtl>.Instance.pGameTime <= 0 && SingletonNoMono<SEHComponent>.Instance.GetTotalKillNum() < 100)
        {
            BitText.SetText("时间到了");
        }
        else
        {
            BitText.SetText("你被" + SingletonNoMono<SEHComponent>.Instance.pDeadByMonName + "打死了");
        }

        WipeNum.SetText(SingletonNoMono<SEHComponent>.Instance.GetTotalKillNum() + "");

        // Gold is the per-kill value of each monster game id times its kill count, indexed by
        // pDLLevel - 1, so pDLLevel must be at least 1. For example, 3 kills of an id worth 10 add
        // 30.
        foreach (KeyValuePair<int, int> p in SingletonNoMono<SEHComponent>.Instance.pDicGameidKill)
        {
            for (int i = 0; i < p.Value; i++)
            {
                GoldMax += ConfigDataT<DlData>.dataMap[p.Key].getNum[pd.pDLLevel - 1];
            }

        }
        GoldNum.SetText(GoldMax + "");

    }

    protected override void OnHide()
    {
        base.OnHide();
        Time.timeScale = 1;
    }
}
