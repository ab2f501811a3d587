/*
 * Each test drives the player program through PlayerRun.Run with a script of terminal commands
 * (frames, click, key, screen) and checks the screens it prints. A run without a save folder gets
 * a new empty one, so it starts as a first run with the tutorial unfinished. The settings test
 * passes one folder to two runs to check that the music switch is saved and read back.
 */
using System;
using System.IO;
using Xunit;

// The main menu's jobs, each through the player as a person at the terminal would use it.
public class MenuJobTests
{
    [Fact]
    public void TheFirstRunShowsTheTutorialsMainStep()
    {
        // The 120 frames let the menu boot before the screen is printed.
        string output = PlayerRun.Run("frames 120\nscreen\n");
        Assert.Matches(@"page RCGuidePanel\s+RCGuidePanel\s+Section\s+Main", output);
    }

    [Fact]
    public void AButtonThatOnlyLocksTheMenuKeepsTheRightArrowFromMoving()
    {
        string output = PlayerRun.Run("frames 120\nclick FunBtns/RightTopBtns/BtnUpgrade\nclick CommonBtn/BtnRight\nframes 5\nscreen\n");
        // The upgrade button locks the menu, so the right arrow does not switch the shown 1101_UI
        // over to 2101_UI.
        Assert.Contains("1101_UI", output);
        Assert.DoesNotContain("2101_UI", output);
    }

    [Fact]
    public void TheSettingsPageSwitchesAndSavesTheMusicAndClosesBackToTheMenu()
    {
        string save = PlayerRun.NewSave(null);
        string output = PlayerRun.Run("frames 120\nclick FunBtns/LeftTopBtns/BtnSetting\nclick Content/BtnMusic\nscreen\nclick Content/BtnClose\nscreen\n", save);
        // Text before the last screen marker is the settings page screen; text after it is the
        // screen printed once the page has closed.
        int closed = output.LastIndexOf("== screen");
        Assert.Matches("BtnMusic\\s+Text \"音乐\"\\s+State \"关\"", output.Substring(0, closed));
        Assert.DoesNotContain("page RCSettingPanel", output.Substring(closed));
        Assert.Contains("\"pIsMusic\": false", File.ReadAllText(Path.Combine(save, "RCPlayerData.json")));
        // A second run on the same save folder shows the switch still off, read back from the
        // save.
        Assert.Matches("BtnMusic\\s+Text \"音乐\"\\s+State \"关\"", PlayerRun.Run("frames 120\nclick FunBtns/LeftTopBtns/BtnSetting\nscreen\n", save));
    }

    [Fact]
    public void TheActivityButtonShowsTheNoEventsTip()
    {
        string output = PlayerRun.Run("frames 120\nclick FunBtns/LeftTopBtns/BtnActivity\nscreen\n");
        Assert.Matches("page RCTipPanel[\\s\\S]*Text \"暂无活动，敬请期待\"", output);
    }

    [Fact]
    public void EscapeQuitsOnlyOnceTheTutorialIsFinished()
    {
        // On a fresh save the tutorial is unfinished, so Escape does nothing and the screen
        // command still prints.
        Assert.Contains("== screen", PlayerRun.Run("frames 120\nkey Escape\nscreen\n"));
        string save = PlayerRun.NewSave(null);
        // The save holds only the finished-tutorial flag, so Escape ends the program before the
        // screen command runs.
        File.WriteAllText(Path.Combine(save, "RCPlayerData.json"), "{\"pIsFinishGuide\": true}");
        Assert.DoesNotContain("== screen", PlayerRun.Run("frames 120\nkey Escape\nscreen\n", save));
    }
}
