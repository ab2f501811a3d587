using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Host;
using Xunit;
using Pointer = UnityEngine.Host.Pointer;

// The boot layer's rules through the game's own classes: the game starts on its menu, a page is
// made once and reused (and dropped with its state), a Timer expires once and calls its interval,
// and TimeManager pauses, resumes a round only when nothing holds it, and eases a slow resume.
[Collection("Engine")]
public class BootTests
{
    // A round state, as the game's states for a level set NormalGame.
    class GSTestRound : GSBase
    {
        public GSTestRound()
        {
            pGameMode = EGameMode.NormalGame;
        }
    }

    [Fact]
    public void TheGameStartsOnTheMenuAndTheArrowsWrapRoundTheRoles()
    {
        string[] s = PlayerRun.Screens(PlayerRun.Run("frames 120\nscreen\nclick CommonBtn/BtnLeft\nframes 60\nscreen\nclick CommonBtn/BtnRight\nframes 60\nscreen\n"));
        Assert.Matches(@"page RCMainScene[\s\S]*page RCMainPanel", s[0]);
        // The role on show: the first, left from it the last, right from that the first again.
        Assert.Equal(new[] { "1101", "5101", "1101" }, s.Select(screen => Regex.Match(screen, @"CJRoleManager [^\n]*\n  (\d+)_UI").Groups[1].Value));
    }

    [Fact]
    public void ATimerRunsFromCreationFinishesOnceAndStartStopAndDestroyControlIt()
    {
        ParamTable pt = new ParamTable();
        List<ParamTable> finished = new List<ParamTable>();
        Timer timer = Timer.CreateTimer(2, p => finished.Add(p), pt);
        timer.Update(1.5f);
        Assert.Empty(finished);
        timer.Update(0.5f);
        Assert.Equal(new[] { pt }, finished);
        timer.Update(5f);
        Assert.Single(finished);

        timer.Start();                 // again from the full time
        timer.Update(1.5f);
        timer.Start();
        timer.Update(1.5f);
        Assert.Single(finished);
        timer.Stop();
        timer.Update(5f);
        Assert.Single(finished);
        timer.Start();
        timer.Update(2f);
        Assert.Equal(2, finished.Count);

        timer.Destroy();
        timer.Start();
        timer.Update(5f);
        Assert.Equal(2, finished.Count);
    }

    [Fact]
    public void ATimerIntervalCallsBackEveryIntervalThenTheTimerFinishes()
    {
        // As RCModePanel: six seconds with a one-second interval, ticked by the frame time.
        List<string> calls = new List<string>();
        Timer timer = Timer.CreateTimer(6f, p => calls.Add("finish"));
        timer.SetIntervalCallback(1, p => calls.Add("tick"));
        for (int i = 0; i < 40; i++) timer.Update(0.25f);
        Assert.Equal(new[] { "tick", "tick", "tick", "tick", "tick", "tick", "finish" }, calls);

        // A long frame calls every interval it covers.
        calls.Clear();
        timer = Timer.CreateTimer(6f, p => calls.Add("finish"));
        timer.SetIntervalCallback(1, p => calls.Add("tick"));
        timer.Update(2.5f);
        Assert.Equal(new[] { "tick", "tick" }, calls);
    }

    [Fact]
    public void APageIsMadeOnceHiddenUnderTheUIRootAndReusedUntilItIsDeleted()
    {
        BootedGame.Start();
        GSBase gs = GameStateManager.Instance.pCurrentGS;
        RCSettingPanel page = gs.CreateAndGetUIPage<RCSettingPanel>();
        Assert.Equal("RCSettingPanel", page.name);
        Assert.Equal("UIRoot", page.transform.parent.name);
        Assert.False(page.pIsShow);
        Assert.Same(page, gs.CreateAndGetUIPage<RCSettingPanel>());
        Assert.Same(page, UIManager.Instance.CreateAndGetUIPage<RCSettingPanel>());
        Assert.Same(page, gs.GetUIPage<RCSettingPanel>());

        // The menu's settings button shows that same page; its close button hides it and the
        // menu takes clicks again.
        Assert.True(Pointer.Click("FunBtns/LeftTopBtns/BtnSetting"));
        Assert.True(page.pIsShow);
        Assert.True(Pointer.Click("RCSettingPanel/Content/BtnClose"));
        Assert.False(page.pIsShow);
        Assert.False(SEHGameData.Instance.isClick);
        Assert.Single(page.transform.parent.gameObject.GetComponentsInChildren<RCSettingPanel>(true));

        UIManager.Instance.DeleteUI(page);
        BootedGame.Frames(1);
        Assert.True(page == null);
        Assert.Null(gs.GetUIPage<RCSettingPanel>());
        RCSettingPanel again = gs.CreateAndGetUIPage<RCSettingPanel>();
        Assert.NotNull(again);
        Assert.False(again.pIsShow);
    }

    [Fact]
    public void LeavingAStateDeletesItsPagesButNotTheGlobalOnesAndTheMenuComesBack()
    {
        BootedGame.Start();
        RCMainPanel menu = GameStateManager.Instance.pCurrentGS.GetUIPage<RCMainPanel>();
        Assert.True(menu.pIsShow);
        RCCloudPanel cloud = UIManager.Instance.CreateAndGetUIPage<RCCloudPanel>();
        cloud.Show();
        try
        {
            GameStateManager.Instance.ChangeGS<GSTestRound>();
            BootedGame.Frames(1);
            Assert.True(menu == null);
            Assert.True(cloud != null && cloud.pIsShow);
            Assert.Null(GameStateManager.Instance.pCurrentGS.GetUIPage<RCMainPanel>());
        }
        finally
        {
            GameStateManager.Instance.ChangeGS<GSMain>();
            BootedGame.Frames(120);
        }
        // The menu state shows a new menu page and hides the transition page left up.
        RCMainPanel newMenu = GameStateManager.Instance.pCurrentGS.GetUIPage<RCMainPanel>();
        Assert.True(newMenu != null && newMenu.pIsShow);
        Assert.True(GameStateManager.Instance.pCurrentGS.GetUIPage<RCMainScene>().pIsShow);
        Assert.False(cloud.pIsShow);
    }

    [Fact]
    public void PauseFreezesTimeAndTheSpecialResumeResumesOnlyARound()
    {
        BootedGame.Start();
        TimeManager time = TimeManager.Instance;
        try
        {
            // On the menu (EGameMode.UI) the special resume leaves the game frozen.
            Assert.IsType<GSMain>(GameStateManager.Instance.pCurrentGS);
            time.GamePause();
            Assert.Equal(0f, Time.timeScale);
            BootedGame.Frames(2);
            Assert.Equal(0f, Time.deltaTime);
            Assert.Equal(Engine.FrameTime, TimeManager.unscaledDeltaTime);
            time.GameResumeSpecial();
            Assert.Equal(0f, Time.timeScale);
            time.GameResume();
            Assert.Equal(1f, Time.timeScale);

            GameStateManager.Instance.ChangeGS<GSTestRound>();
            time.GamePause();
            time.GameResumeSpecial();
            Assert.Equal(1f, Time.timeScale);
        }
        finally
        {
            time.GameResume();
            GameStateManager.Instance.ChangeGS<GSMain>();
            BootedGame.Frames(120);
        }
    }

    [Fact]
    public void TheSlowResumeEasesBackToNormalUnlessPausedOrCancelled()
    {
        BootedGame.Start();
        TimeManager time = TimeManager.Instance;
        try
        {
            time.SlowCrossNormal();
            float start = Time.timeScale;
            Assert.InRange(start, 0.01f, 0.9f);
            BootedGame.Frames(10);
            Assert.InRange(Time.timeScale, start + 0.01f, 0.99f);
            BootedGame.Frames(30);
            Assert.Equal(1f, Time.timeScale);

            time.SlowCrossNormal();
            time.GamePause();
            BootedGame.Frames(40);
            Assert.Equal(0f, Time.timeScale);

            time.SlowCrossNormal();
            BootedGame.Frames(5);
            time.CancelSlowCrossNormal();
            float held = Time.timeScale;
            BootedGame.Frames(40);
            Assert.Equal(held, Time.timeScale);
            Assert.True(held < 1f);
        }
        finally
        {
            time.GameResume();
        }
    }
}
