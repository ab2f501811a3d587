using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using Pointer = UnityEngine.Host.Pointer;

// The RC round pages, each from its public call once the round has begun (nothing in the game
// opens them), then through their buttons: pause, revive countdown, results, role reward, endless
// banner and the tutorial's later steps.
[Collection("Engine")]
public class RCRoundPageTests : IClassFixture<RCRoundPageTests.BackToTheMenu>
{
    // After the class, the shared game goes back to its menu, where the other tests expect it.
    public class BackToTheMenu : IDisposable
    {
        public void Dispose()
        {
            if (!(GameStateManager.Instance.pCurrentGS is GSGame)) return;
            TimeManager.Instance.GameResume();
            GameStateManager.Instance.ChangeGS<GSMain>();
            BootedGame.Until(() => BootedGame.Page<RCMainPanel>() != null && BootedGame.Page<RCMainPanel>().pIsShow);
        }
    }

    // The round running as the player begins it: the world loaded behind the loading page, the
    // menu's Start, its gift closed (a page left paused by an earlier test is resumed).
    internal static void BeginRound()
    {
        BootedGame.Start();
        if (!(GameStateManager.Instance.pCurrentGS is GSGame))
        {
            BootedGame.Until(() => BootedGame.Page<RCMainPanel>() != null && BootedGame.Page<RCMainPanel>().pIsShow);
            Assert.True(Pointer.Click("FunBtns/BottomBtns/StartContent/BtnStart"));
            Assert.True(Pointer.Click("Content/Gift/BtnClose"));
            BootedGame.Until(() => GameStateManager.Instance.pCurrentGS is GSGame);
        }
        TimeManager.Instance.GameResume();
    }

    [Fact]
    public void TheReviveOfferPausesRunsItsSixSecondRingSkipsTwoSecondsAndClosesToTheResults()
    {
        BeginRound();
        RCPlayerData.Instance.pCurSelectLevel = 3;
        RCRebornPanel reborn = BootedGame.Open<RCRebornPanel>();
        Assert.Equal(0f, Time.timeScale);
        BootedGame.Frames(45);                                       // 1.5 s of the 6 s, on unscaled time
        Assert.Contains("Fill fill=0.75", BootedGame.Describe(reborn));
        Assert.True(Pointer.Click("Stone/BtnSkip"));                 // 3.5 s
        BootedGame.Frames(30);                                       // 4.5 s: under 2 s left
        Assert.True(Pointer.Click("Stone/BtnSkip"));
        BootedGame.Frames(1);
        Assert.Contains("Fill fill=0.24", BootedGame.Describe(reborn));
        // The ring's end closes to the results: a failed level 3 (no score board); then closing
        // goes to an endless run's.
        BootedGame.Until(() => !reborn.pIsShow);
        RCVictoryPanel results = BootedGame.Page<RCVictoryPanel>();
        Assert.True(results.pIsShow);
        Assert.DoesNotContain("Score", BootedGame.Describe(results));
        results.Hide();
        RCPlayerData.Instance.pCurSelectLevel = 99;
        reborn.Show();
        Assert.True(Pointer.Click("RCRebornPanel/BtnClose"));
        BootedGame.Until(() => results.pIsShow);
        Assert.Matches("Score\\s+Text \"0\"", BootedGame.Describe(results));
        Assert.Contains("TxtBestScore \"0\"", BootedGame.Describe(results));
        results.Hide();
    }

    [Fact]
    public void APassedLevelsResultsCountTheScoreGiveTheStarsItReachedUnlockTheNextLevelAndOfferGift212()
    {
        BeginRound();
        RCPlayerData pd = RCPlayerData.Instance;
        pd.pCurSelectLevel = 6;
        // The game never sets the results' score (it counts to 0): level 6's first threshold is 0.
        RCLevelData level = ConfigDataT<RCLevelData>.dataMap[6];
        Dictionary<int, int> thresholds = level.pScore;
        level.pScore = new Dictionary<int, int> { { 1, 0 }, { 2, 1 }, { 3, 2 } };
        try
        {
            Assert.False(pd.newGetLevelUnLock(7));
            RCVictoryPanel results = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<RCVictoryPanel>();
            results.SetPanelType(EVictoryType.Pass);
            results.Show();
            Assert.True(BootedGame.Page<RCGiftPanel>().pIsShow);
            BootedGame.Page<RCGiftPanel>().Hide();
            BootedGame.Until(() => BootedGame.Describe(results).Contains("DoubleGoldCoins"));
            string board = BootedGame.Describe(results);
            Assert.Matches("Stars\\s+1\\s+Image\\s+2\\s+3\\s", board);
            Assert.Contains("BtnLevel", board);
            Assert.DoesNotContain("BtnMain", board);
            Assert.Equal(1, pd.LevelStar[6]);
            Assert.True(pd.newGetLevelUnLock(7));
            Assert.Equal(7, pd.pLevelAward);

            // Restart plays the endless level from the menu's start, on roads laid again, with the
            // rider back on its mount.
            Assert.True(Pointer.Click("Content/Btns/BtnRestart"));
            Assert.False(results.pIsShow);
            Assert.Equal(99, pd.pCurSelectLevel);
            BootedGame.Until(() => GameStateManager.Instance.pCurrentGS is GSGame && BootedGame.Page<RCMainPanel>() == null);
            BootedGame.Frames(30);
            Assert.NotNull(SEHCharacterManager.Instance.pPlayer);
            Assert.True(SEHCharacterManager.Instance.pPlayer.IsRidingStatue());

            // A tap while the score still counts pays out and saves all the same: a trial role
            // gives way to the player's own.
            int own = pd.pInGameModelName;
            pd.pLastGameModelName = own;
            pd.pInGameModelName = 2101;
            pd.pCurSelectLevel = 6;
            results = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<RCVictoryPanel>();
            results.SetPanelType(EVictoryType.Pass);
            results.Show();
            BootedGame.Page<RCGiftPanel>().Hide();
            Assert.DoesNotContain("DoubleGoldCoins", BootedGame.Describe(results));
            Assert.True(Pointer.Click("Content/Btns/BtnRestart"));
            Assert.Equal(own, pd.pInGameModelName);
            Assert.Equal(0, pd.pLastGameModelName);
            BootedGame.Until(() => GameStateManager.Instance.pCurrentGS is GSGame && BootedGame.Page<RCMainPanel>() == null);
        }
        finally
        {
            level.pScore = thresholds;
        }
    }

    [Fact]
    public void TheEndlessBannerShowsItsEffectForSixSecondsThenIsGone()
    {
        BeginRound();
        RCModePanel mode = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<RCModePanel>();
        mode.SetModeType(EModeType.Endless);
        mode.Show();
        Assert.Contains("EUI_ModeP_01", BootedGame.Describe(mode));
        BootedGame.Frames(170);
        Assert.True(mode.pIsShow);
        BootedGame.Frames(15);
        Assert.True(mode == null);
        Assert.Null(BootedGame.Page<RCModePanel>());
    }

    [Fact]
    public void TheRoleRewardShowsEachQueuedRoleForTwoSecondsThenGrantsTheShopExtras()
    {
        BeginRound();
        int coins = RCPlayerData.Instance.GetPropNum(20004);
        bool done = false;
        RCGetRolePanel reward = BootedGame.Open<RCGetRolePanel>();
        reward.setparam(0, new List<int> { 2101, 3101 }, null, ok => done = ok);
        Assert.Contains("RoleImg [Image/RCat/RCUIRoleInfo/r_2101]", BootedGame.Describe(reward));
        BootedGame.Frames(61);
        Assert.Contains("name [Image/RCat/RCUIRoleInfo/n_3101]", BootedGame.Describe(reward));
        Assert.False(done);
        BootedGame.Frames(62);
        Assert.True(done);
        Assert.False(reward.pIsShow);
        Assert.Equal(coins + 200, RCPlayerData.Instance.GetPropNum(20004));
        Assert.True(BootedGame.Page<RCGetPanel>().pIsShow);
        BootedGame.Page<RCGetPanel>().Hide();

        // Confirmed by hand, role by role, the extras are granted once too.
        reward.Show();
        reward.setparam(0, new List<int> { 2101, 3101 }, null, null);
        Assert.True(Pointer.Click("RCGetRolePanel/Content/BtnSure"));
        Assert.True(Pointer.Click("RCGetRolePanel/Content/BtnSure"));
        Assert.Equal(coins + 400, RCPlayerData.Instance.GetPropNum(20004));
        BootedGame.Page<RCGetPanel>().Hide();
    }

    [Fact]
    public void PauseHoldsTheRoundContinueEasesItBackRestartLaysTheLevelAgainAndQuitReturnsToTheMenu()
    {
        BeginRound();
        RCPausePanel pause = BootedGame.Open<RCPausePanel>();
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Pointer.Click("BG/BG/BtnContinue"));
        Assert.False(pause.pIsShow);
        Assert.Equal(0.2f, Time.timeScale, 3);
        BootedGame.Frames(15);
        Assert.InRange(Time.timeScale, 0.5f, 0.7f);
        BootedGame.Frames(16);
        Assert.Equal(1f, Time.timeScale);

        // Restart, the rider past road 120's start: the track is laid again from the level's start
        // under the rider, and the round is entered anew through the menu's start.
        SectionTests.NewTrack();
        SectionTests.RideTo(0, 135);
        Assert.Equal(new float[] { 120, 180, 240 }, SectionTests.RoadStarts());
        GSBase round = GameStateManager.Instance.pCurrentGS;
        pause.Show();
        Assert.True(Pointer.Click("BG/BG/BtnReplayer"));
        Assert.False(pause.pIsShow);
        Assert.Equal(1f, Time.timeScale);
        BootedGame.Until(() => GameStateManager.Instance.pCurrentGS != round);
        BootedGame.Frames(120);
        Assert.Equal(new float[] { 50, 120, 180 }, SectionTests.RoadStarts());
        Assert.Equal(0f, SectionTests.Mount().position.y, 1);
        pause = BootedGame.Open<RCPausePanel>();

        // Quit: the cloud, the trial role given back, and the menu once the world is loaded again,
        // with the player back in it on its mount; the next Start begins a round there.
        RCPlayerData pd = RCPlayerData.Instance;
        pd.pInGameModelName = 3101;
        pd.pLastGameModelName = 2101;
        pd.SetRoleLevel(3101, 3);
        pause.Show();
        Assert.True(Pointer.Click("BG/BG/BtnQuit"));
        Assert.IsType<GSMain>(GameStateManager.Instance.pCurrentGS);
        Assert.True(BootedGame.Page<RCCloudPanel>().pIsShow);
        Assert.Equal(2101, pd.pInGameModelName);
        Assert.Equal(0, pd.pLastGameModelName);
        Assert.Equal(1, pd.GetRoleLevel(3101));
        BootedGame.Until(() => BootedGame.Page<RCMainPanel>() != null && BootedGame.Page<RCMainPanel>().pIsShow);
        Assert.False(BootedGame.Page<RCCloudPanel>().pIsShow);
        BootedGame.Until(() => SEHCharacterManager.Instance.pPlayer != null);
        Assert.True(GameObject.Find(SEHCharacterManager.Instance.pRidePetName).activeSelf);
        Assert.NotNull(SceneSectionManager.Instance);
        BeginRound();
        BootedGame.Frames(30);
        Assert.True(SEHCharacterManager.Instance.pPlayer.IsRidingStatue());
    }

    [Fact]
    public void TheTutorialsRoundStepsShowTheirSectionPauseAndTheirButtonsResumeAndSaveTheFlags()
    {
        BeginRound();
        RCPlayerData pd = RCPlayerData.Instance;
        // A save made before these steps were finished (a new save starts with them done).
        pd.pIsFinishTaskGuide = pd.pIsFinishHitGuide = pd.pIsFinishBossGuide = false;
        RCGuideManager guide = SingletonNoMono<RCGuideManager>.Instance;
        guide.DisPlayGuidePanel(1);
        RCGuidePanel panel = BootedGame.Page<RCGuidePanel>();
        Assert.Matches("Section\\s+Right$", BootedGame.Describe(panel));
        Assert.Equal(0f, Time.timeScale);
        panel.Hide();
        TimeManager.Instance.GameResume();

        guide.DisplayTaskGuide();
        BootedGame.Until(() => panel.pIsShow);
        Assert.Matches("Section\\s+TaskTarget", BootedGame.Describe(panel));
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Pointer.Click("TaskTarget/BtnTarget"));
        Assert.Matches("Section\\s+TaskProcess", BootedGame.Describe(panel));
        Assert.True(Pointer.Click("TaskProcess/BtnProcess"));
        Assert.False(panel.pIsShow);
        Assert.Equal(1f, Time.timeScale);
        guide.DisplayTaskFinish();
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Pointer.Click("TaskAward/BtnAward"));
        Assert.Equal(1f, Time.timeScale);
        Assert.Contains("\"pIsFinishTaskGuide\": true", System.IO.File.ReadAllText(System.IO.Path.Combine(Application.persistentDataPath, "RCPlayerData.json")));

        pd.pCurSelectLevel = 5;
        guide.DisplayMonsterHit();
        Assert.Matches("Section\\s+MonsterHit", BootedGame.Describe(panel));
        Assert.True(Pointer.Click("MonsterHit/BtnHit"));
        Assert.True(pd.pIsFinishHitGuide);

        pd.pCurSelectLevel = 10;
        guide.BossForbidden();
        guide.DisplayBossUp();
        Assert.Matches("Section\\s+BossUp", BootedGame.Describe(panel));
        guide.DisplayBossAim();
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Pointer.Click("BossAim/BtnAim"));
        Assert.True(pd.pIsFinishBossGuide);
        Assert.False(guide.pIsInVerticalGuide);
        Assert.Equal(1f, Time.timeScale);

        pd.pCurSelectLevel = 99;
        guide.BossFinalKill();
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Pointer.Click("FinalKill/BtnFinalKill"));
        Assert.Equal(1f, Time.timeScale);
    }
}
