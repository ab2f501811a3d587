/*
 * Drives the built player with a script of frames, clicks, touches, drags and screen dumps through
 * PlayerRun.Run, splits its output into screens with PlayerRun.Screens, and checks world positions
 * and UI text with regular expressions. Every test but the first prefixes Start, so its own
 * commands begin in a running round. World pulls one object's position out of a dump. Screens are
 * indexed in the order of the script's screen commands, so adding a screen command shifts every
 * later index.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Host;
using Xunit;

// The dinosaur round's world, movement, camera and HUD jobs, through the player (and, where only a
// test can place the rider, in-process).
public class RoundTests
{
    /// <summary>
    /// Loading gets 120 frames, then the menu's start button is clicked. After 5 frames the gift
    /// page is closed, and 40 frames follow for the start effect. The script ends in a newline so a
    /// test's commands can be appended directly.
    /// </summary>
    const string Start = "frames 120\nclick FunBtns/BottomBtns/StartContent/BtnStart\nframes 5\nclick Content/Gift/BtnClose\nframes 40\n";

    static string World(string screen, string name)
    {
        // The leading \n and the " (" after the name anchor a whole line, so "201" cannot match
        // inside a longer name. With no match the result is an empty string, and an Assert.Equal
        // against it fails.
        return Regex.Match(screen, "\nworld " + name + @" \(([^)]*)\)").Groups[1].Value;
    }

    [Fact]
    public void TheBootLoadsTheStillWorldUnderTheMenuAndTheStartShowsTheHud()
    {
        // The screens fall at 60 frames (loading), 120 and 150 (the menu, 30 frames apart), after
        // the start click, and 80 frames after the gift page closes.
        string[] s = PlayerRun.Screens(PlayerRun.Run("frames 60\nscreen\nframes 60\nscreen\nframes 30\nscreen\n" +
            "click FunBtns/BottomBtns/StartContent/BtnStart\nframes 5\nscreen\nclick Content/Gift/BtnClose\nframes 80\nscreen\n"));
        // Two digits with a nonzero first one allow only 10% to 99%: loading is under way but not
        // finished.
        Assert.Matches(@"page CJLoadingPanel[\s\S]*TextNum ""[1-9][0-9]%""", s[0]);
        Assert.Contains("page RCMainPanel", s[1]);
        Assert.DoesNotContain("page CJLoadingPanel", s[1]);
        // The rider sits on the current mount (3101), both standing on the ground.
        Assert.Equal("0.0, 0.0, 0.0", World(s[1], "3101"));
        Assert.Equal("0.0, 0.3, 0.0", World(s[1], "201"));
        // The rider and the camera must not move under the menu between screens 1 and 2.
        Assert.Equal(World(s[1], "201"), World(s[2], "201"));
        Assert.Equal(World(s[1], "CameraRoot"), World(s[2], "CameraRoot"));
        Assert.Contains("page RCGiftPanel", s[3]);
        Assert.DoesNotContain("page RCMainPanel", s[4]);
        // The start effect has run to its end: the round's music plays and the menu's camera is gone.
        Assert.Contains("Audio_Background1", s[4]);
        Assert.DoesNotContain("world UISceneCamera", s[4]);
        // The dump writes each stat's newline escaped, which \\n matches. HP 1500, hunger 100 and
        // energy 100 all start full.
        Assert.Matches(@"page DLMainPanel[\s\S]*GameTimer\s+Text ""14:59""\s+Level ""1""\s+Hp\s+HPNum ""1500\\n——\\n1500""" +
            @"[\s\S]*Meat\s+Text ""100\\n——\\n100""[\s\S]*Energy\s+Text ""100\\n——\\n100""", s[4]);
        Assert.Matches(@"Skill2\s+Lock\s+Text ""3级解锁""\s+Skill3\s+Lock\s+Text ""5级解锁""\s+Skill4\s+Lock\s+Text ""8级解锁""", s[4]);
    }

    [Fact]
    public void TheJoystickMovesTheRiddenMountAndTurnsItAndStopsWhenReleased()
    {
        // A drag of 100 pixels from (200, 200) walks the mount along +z. The later drag to (300,
        // 300) adds a sideways push, and release lets go.
        string[] s = PlayerRun.Screens(PlayerRun.Run(Start + "touch 200 200\ndrag 200 300\nframes 60\nscreen\ndrag 300 300\nframes 60\nscreen\nrelease\nframes 30\nscreen\n"));
        Assert.Matches(@"Joystick\s+Button\s+ThumbPressed\s", s[0]);
        Assert.Equal("0.0, 0.0, 0.8", World(s[0], "3101"));
        // The rider keeps its 0.3 height over the mount as both move.
        Assert.Equal("0.0, 0.3, 0.8", World(s[0], "201"));
        // Forward and right: the mount turns while it walks.
        Assert.Equal("0.4, 0.0, 1.4", World(s[1], "3101"));
        Assert.Matches(@"Joystick\s+Button\s+Thumb\s", s[2]);
        // After release the mount stays exactly where screen 1 showed it.
        Assert.Equal("0.4, 0.0, 1.4", World(s[2], "3101"));
    }

    [Fact]
    public void ASideSlideTurnsTheMountUnderTheCameraAndAnUpSlideRaisesTheCamera()
    {
        // Touches at x 700 work the camera, not the joystick. The first is a 300-pixel horizontal
        // drag, the second a 200-pixel vertical one.
        string[] s = PlayerRun.Screens(PlayerRun.Run(Start + "screen\ntouch 700 500\ndrag 800 500\ndrag 900 500\ndrag 1000 500\nrelease\nframes 2\nscreen\n" +
            "touch 700 300\ndrag 700 400\ndrag 700 500\nrelease\nframes 2\nscreen\n"));
        Assert.Equal("0.0, 1.5, -2.2", World(s[0], "CameraRoot"));
        // The side slide moves the camera 0.6 along -x while the mount stays at the origin. The up
        // slide then lifts the camera 0.1 and brings it 0.1 closer.
        Assert.Equal("-0.6, 1.5, -2.2", World(s[1], "CameraRoot"));
        Assert.Equal("0.0, 0.0, 0.0", World(s[1], "3101"));
        Assert.Equal("-0.6, 1.6, -2.1", World(s[2], "CameraRoot"));
    }

    // The reward page of a pickup: the item it shows and the amount, which must be the pickup's
    // own (a clock +1 and a minute more on the round's timer, a potion +1 kept, coins +100,
    // diamonds +10).
    static void AssertPickupReward(string screen)
    {
        // Group 1 is the first reward slot's image id, the number at the end of its path; group 2
        // is its count text.
        Match item = Regex.Match(screen, @"page RCGetPanel[\s\S]*ContextInfo0\s+Image \[Image/RCat/RCGetPanel/(\d+)\]\s+Text ""(\d+)""");
        Assert.True(item.Success, screen);
        // An id outside these four throws KeyNotFoundException, which fails the test.
        var amounts = new Dictionary<string, string> { { "20008", "1" }, { "20007", "1" }, { "20004", "100" }, { "20005", "10" } };
        Assert.Equal(amounts[item.Groups[1].Value], item.Groups[2].Value);
        // The clock's extra minute shows on the timer as 15:10 to 15:59.
        if (item.Groups[1].Value == "20008") Assert.Matches(@"GameTimer\s+Text ""15:[1-5]\d""", screen);
        if (item.Groups[1].Value == "20007") Assert.Matches(@"AddHp\s+Text ""1""", screen);
    }

    [Fact]
    public void EachPickupWalkedIntoGrantsItsRewardAndLeavesTheMinimap()
    {
        // Forward walking reaches the first pickup and its reward page is confirmed. A sideways
        // drag then steers for 54 frames, and forward again for 300 reaches a second pickup.
        string[] s = PlayerRun.Screens(PlayerRun.Run(Start + "screen\ntouch 200 200\ndrag 200 300\nframes 136\nscreen\nclick RCGetPanel/Content/BtnSure\n" +
            "drag 100 200\nframes 54\ndrag 200 300\nframes 300\nscreen\n"));
        // Six pickup icons are on the minimap at first, five after one is taken.
        Assert.Equal(6, Regex.Matches(s[0], "PropImg").Count);
        AssertPickupReward(s[1]);
        Assert.Equal(5, Regex.Matches(s[1], "PropImg").Count);
        AssertPickupReward(s[2]);
    }

    [Fact]
    public void HungerDrainsWithTimeWarnsAtThirtyPercentAndAtZeroTheHpFalls()
    {
        // The waits put the screens at hunger 91, 31 and 0, then two more 60 frames apart.
        string[] s = PlayerRun.Screens(PlayerRun.Run(Start + "frames 880\nscreen\nframes 5400\nscreen\nframes 2860\nscreen\nframes 60\nscreen\nframes 60\nscreen\n"));
        // {0} is the shown hunger; {1} is the fill, the same value over 100 with two decimals.
        string meat = @"Meat\s+Text ""{0}\\n——\\n100""\s+MeatShow fill={1}\s+Btn\s";
        Assert.Matches(string.Format(meat, 91, "0.91"), s[0]);
        Assert.Matches(string.Format(meat, 31, "0.31"), s[1]);
        // The low-hunger warning is still off at 31; at 0 it follows the hunger bar.
        Assert.DoesNotContain("EUI_lowMeat", s[1]);
        Assert.Matches(string.Format(meat, 0, "0.00") + @"\s+EUI_lowMeat", s[2]);
        // HP is still 1500 when hunger first reads 0, then falls 20 per 60 frames.
        Assert.Matches(@"HPNum ""1500\\n", s[2]);
        Assert.Matches(@"HPNum ""1480\\n", s[3]);
        Assert.Matches(@"HPNum ""1460\\n", s[4]);
    }

    [Fact]
    public void TheMinimapShowsThePickupsWithinRangeOfThePlayerAsItMoves()
    {
        string[] s = PlayerRun.Screens(PlayerRun.Run(Start + "screen\ntouch 200 200\ndrag 200 300\nframes 750\nscreen\n"));
        Assert.Matches(@"MapPoint\s+Player\s+PlayerImg\(Clone\)", s[0]);
        Assert.Equal(6, Regex.Matches(s[0], "PropImg").Count);
        // After 750 frames forward the mount's z must read 9.x or 10.x.
        Assert.Matches(@"^0\.0, 0\.0, (9|10)\.", World(s[1], "3101"));
        // One was picked up, three have gone out of range, one has come within it.
        Assert.Equal(3, Regex.Matches(s[1], "PropImg").Count);
    }

    [Fact]
    public void TheWeatherChangesEveryTenSecondsAroundThePlayer()
    {
        string[] s = PlayerRun.Screens(PlayerRun.Run(Start + "screen\nframes 300\nscreen\ntouch 200 200\ndrag 200 300\nframes 150\nscreen\n"));
        // This takes the first child listed under the weather object's world line, indented two
        // spaces.
        string first = Regex.Match(s[0], @"\nworld SEHASLogic [^\n]*\n  (\w+) ").Groups[1].Value;
        string second = Regex.Match(s[1], @"\nworld SEHASLogic [^\n]*\n  (\w+) ").Groups[1].Value;
        Assert.Contains(first, new[] { "Rain", "Leaves", "Dandelion" });
        Assert.Contains(second, new[] { "Rain", "Leaves", "Dandelion" });
        // The weather must differ between two screens 300 frames apart.
        Assert.NotEqual(first, second);
        // After walking, the weather object is found at the rider's position, 0.3 up and 1.7 along
        // z.
        Assert.Equal("0.0, 0.3, 1.7", World(s[2], "SEHASLogic"));
    }

    [Fact]
    public void TheMusicButtonTurnsMusicAndSoundOffAndOn()
    {
        string[] s = PlayerRun.Screens(PlayerRun.Run(Start + "click Music/Btn\nframes 1\nscreen\nclick Music/Btn\nframes 1\nscreen\n"));
        // The button's dump differs between off and on; the second click restores MapNode after
        // Btn.
        Assert.Matches(@"Music\s+Btn\s+Image\s", s[0]);
        Assert.Matches(@"Music\s+Btn\s+MapNode", s[1]);
    }

    [Fact]
    public void TheGiftButtonAsksForAdFourAndGrantsNothing()
    {
        // The raw output is checked rather than screens, since the ad and event lines are native
        // log lines.
        string output = PlayerRun.Run(Start + "screen\nclick DLMainPanel/Gift\nframes 5\nscreen\n");
        Assert.Contains("[native] ad 4: none shown, nothing granted", output);
        Assert.Contains("[native] event Mainpanel/ClickGift/1", output);
        Assert.DoesNotContain("page RCGetPanel", output);
        Assert.DoesNotContain("[native] order", output);
    }

    [Fact]
    public void TheStatTipButtonsExplainHpHungerAndEnergy()
    {
        // Each tip page is closed with its confirm button before the next stat button is clicked.
        // The last screen shows the tip page gone.
        string[] s = PlayerRun.Screens(PlayerRun.Run(Start + "click Information/Hp/Btn\nscreen\nclick Content/BtnConfirm\nclick Information/Meat/Btn\nscreen\n" +
            "click Content/BtnConfirm\nclick Information/Energy/Btn\nscreen\nclick Content/BtnConfirm\nscreen\n"));
        Assert.Contains("Text \"为0时会死亡，等级提升可增加最大生命值。\"", s[0]);
        Assert.Contains("Text \"随着时间不断减少，当饥饿值为0时会不断减少生命值，捕食其他动物可以恢复饥饿值。\"", s[1]);
        Assert.Contains("Text \"攻击或使用技能均会消耗能量值。\"", s[2]);
        Assert.DoesNotContain("page RCTipPanel", s[3]);
    }
}
