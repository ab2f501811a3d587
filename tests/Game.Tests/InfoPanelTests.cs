/*
 * Exercises the dinosaur information panel in two ways. The first six tests hand PlayerRun a
 * script of waits, clicks, touches and screen dumps, sometimes with a save folder made by Save,
 * and match the dumped screens or the written save with regexes. The later tests start the game in
 * this process with BootedGame, act through Pointer, read RCPlayerData and scene transforms
 * directly, and undo their changes in finally blocks, because every test in the "Engine"
 * collection shares that game and xUnit runs them one after another. Pinch and Swipe feed touches
 * frame by frame, and Camp and EnemyMarksAt move the mount and count the map's active enemy marks.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Host;
using Xunit;
using Pointer = UnityEngine.Host.Pointer;

// The dinosaur information panel's tabs (partners, skills, shop, settings, map) through the
// player, and, through the game booted in this process, the rules they rest on (unlock cost and
// refusal, skill upgrade limits and cost, the map's zoom and pan limits) and the map's danger
// marks, for which only a test can put the mount into a dangerous camp.
[Collection("Engine")]
public class InfoPanelTests
{
    /// <summary>
    /// Script prefix for tests that need a round in progress: it waits 200 frames, presses start,
    /// closes the gift popup after 5 frames and lets the round run for 40.
    /// </summary>
    const string Round = "frames 200\nclick FunBtns/BottomBtns/StartContent/BtnStart\nframes 5\nclick Content/Gift/BtnClose\nframes 40\n";

    // A save folder holding the given fields of the player's save.
    static string Save(string fields)
    {
        // Wraps the fields in braces to make one JSON object, and returns the folder that
        // PlayerRun.Run is given and that the first test reads RCPlayerData.json back from.
        return PlayerRun.NewSave("{" + fields + "}");
    }

    static string Timer(string screen)
    {
        // Captures only the digits and colons of the GameTimer text, so two screens can be
        // compared to tell whether the round clock moved between them.
        return Regex.Match(screen, "GameTimer\\s+Text \"([0-9:]+)\"").Groups[1].Value;
    }

    [Fact]
    public void ThePartnerTabShowsTheStatsAtTheDinosaurLevelAndCoinsUnlockAPartnerThatTheStartSaves()
    {
        // The save starts with 3000 of prop 20004, the figure the Coin text shows, and unlocking
        // partner1 spends all of it: afterwards Coin reads "0" and the save holds "20004:0".
        string save = Save("\"pListHadProp\": [\"20004:3000\", \"20005:100\", \"20006:0\", \"20007:0\", \"20008:0\"]");
        // screens[0] is taken when the panel opens, [1] after picking partner1 and [2] after
        // buying it. The script then goes back and starts a round so that the save is written.
        string[] screens = PlayerRun.Screens(PlayerRun.Run("frames 200\nclick RCMainPanel/DLInfomation\nscreen\nclick partner1/Btn\nscreen\n" +
            "click Panel/Partner/BugBtn\nscreen\nclick DLInformationPanel/Back\nclick FunBtns/BottomBtns/StartContent/BtnStart\nframes 5\n" +
            "click Content/Gift/BtnClose\nframes 40\n", save));
        Assert.Matches("HP\\s+Num \"1500/1500\"[\\s\\S]*Hunger\\s+Num \"100/100\"[\\s\\S]*Energy\\s+Num \"100/100\"[\\s\\S]*Attack\\s+Num \"60\"", screens[0]);
        Assert.Matches("partner1\\s+Text \"未解锁\"", screens[0]);
        // With partner1 picked, max HP goes from 1500 to 2000 and attack from 60 to 80, while
        // current HP stays at 1500, and the buy button shows the cost image.
        Assert.Matches("HP\\s+Num \"1500/2000\"[\\s\\S]*Attack\\s+Num \"80\"[\\s\\S]*BugBtn\\s+Image \\[Image/DL/DLParnerPanel/cost_1101\\]", screens[1]);
        Assert.Matches("BugBtn\\s+Image \\[Image/DL/DLParnerPanel/yx\\]", screens[2]);
        Assert.Matches("Coin\\s+Text \"0\"", screens[2]);
        string saved = File.ReadAllText(Path.Combine(save, "RCPlayerData.json"));
        // After the purchase the saved list has only its third entry set and DLid is 1, the same
        // list the next test starts from.
        Assert.Matches("\"pDLList\": \\[\\s*0,\\s*0,\\s*1,\\s*0\\s*\\]", saved);
        Assert.Contains("\"20004:0\"", saved);
        Assert.Contains("\"DLid\": 1,", saved);
    }

    [Fact]
    public void TheHudOpensThePanelWhichHoldsTheRoundStillUnderItsRewardPopupAndBackResumesItOnTheChosenMount()
    {
        // Starts with that list already set, so partner1 can be chosen again later in the script
        // without paying.
        string save = Save("\"pDLList\": [0, 0, 1, 0]");
        // Here the panel is opened from the round's HUD. The shop purchase is followed by 300
        // frames with its reward popup still up, before the test picks partner1 and goes back.
        string[] screens = PlayerRun.Screens(PlayerRun.Run(Round + "click DLMainPanel/Setting\nframes 30\nscreen\n" +
            "click Setting/Shop\nclick shopItem_2/Btn\nframes 300\nscreen\nclick Setting/Partner\nclick partner1/Btn\nclick Panel/Partner/BugBtn\nclick DLInformationPanel/Back\nframes 60\nscreen\n", save));
        Assert.Contains("page DLInformationPanel", screens[0]);
        // Equal timers across those 300 frames show that the round is held while the panel and
        // popup are open.
        Assert.Equal(Timer(screens[0]), Timer(screens[1]));
        Assert.DoesNotContain("page DLInformationPanel", screens[2]);
        // After Back the clock runs again, the world holds 1101 and not 3101, and the HUD head
        // image is Head_1.
        Assert.NotEqual(Timer(screens[1]), Timer(screens[2]));
        Assert.Contains("world 1101 ", screens[2]);
        Assert.DoesNotContain("world 3101 ", screens[2]);
        Assert.Contains("Image [Image/DL/DLMainPanel/Head_1]", screens[2]);
    }

    [Fact]
    public void TheSkillTabShowsASkillsNumbersForThisLevelAndTheNextAndUpGrandRaisesItForItsCost()
    {
        // The dinosaur is at level 3. The screens are taken after picking Skill2 and after one
        // UpGrand.
        string[] screens = PlayerRun.Screens(PlayerRun.Run("frames 200\nclick RCMainPanel/DLInfomation\nclick Setting/Skill\nclick Skill2/Btn\nscreen\n" +
            "click Panel/Skill/UpGrand\nscreen\n", Save("\"pDLLevel\": 3")));
        Assert.Matches("CurLevelInformation\\s+Level\\s+Text \"1\"\\s+Hurt\\s+Text \"0\"\\s+Duration\\s+Text \"2\"\\s+Consumption\\s+Text \"30\"\\s+CD\\s+Text \"15\"", screens[0]);
        Assert.Matches("SkillName \"咆哮\"", screens[0]);
        // Next-level figures: duration goes from 2 to 2.1, CD from 15 to 14.75, and the level
        // costs 100.
        Assert.Matches("NextLevelInformation\\s+Level\\s+Text \"2\"\\s+Hurt\\s+Text \"0\"\\s+Duration\\s+Text \"2.1\"\\s+Consumption\\s+Text \"30\"\\s+CD\\s+Text \"14.75\"\\s+NeedCost\\s+Text \"100\"", screens[0]);
        Assert.Matches("CurLevelInformation\\s+Level\\s+Text \"2\"[\\s\\S]*CD\\s+Text \"14.75\"", screens[1]);
        Assert.Matches("NextLevelInformation\\s+Level\\s+Text \"3\"[\\s\\S]*NeedCost\\s+Text \"200\"", screens[1]);
        // 900 is the default 1000 coins (see the settings test) minus the cost of 100.
        Assert.Matches("Coin\\s+Text \"900\"", screens[1]);
    }

    [Fact]
    public void TheShopsExchangeRowsPayWithDiamondsOrCoinsAndGrantTheirItemsWithTheRewardPopup()
    {
        // No save, so the defaults apply. Item 2 is bought, its popup confirmed, and then item 4
        // is bought.
        string[] screens = PlayerRun.Screens(PlayerRun.Run("frames 200\nclick RCMainPanel/DLInfomation\nclick Setting/Shop\nclick shopItem_2/Btn\nscreen\n" +
            "click Content/BtnSure\nclick shopItem_4/Btn\nscreen\n"));
        Assert.Matches("Coin\\s+Text \"6000\"[\\s\\S]*Diamond\\s+Text \"55\"", screens[0]);
        // Item 2 grants 5000 of 20004, which takes the coins from 1000 to 6000.
        Assert.Matches("page RCGetPanel[\\s\\S]*Image \\[Image/RCat/RCGetPanel/20004\\]\\s+Text \"5000\"", screens[0]);
        // Item 4 drops the coins from 6000 to 5500 while diamonds stay at 55, so it is paid with
        // coins alone and grants 5 of 20007.
        Assert.Matches("Coin\\s+Text \"5500\"[\\s\\S]*Diamond\\s+Text \"55\"", screens[1]);
        Assert.Matches("page RCGetPanel[\\s\\S]*Image \\[Image/RCat/RCGetPanel/20007\\]\\s+Text \"5\"", screens[1]);
    }

    [Fact]
    public void TheSettingsSwitchesMoveTheirMarksAndTheCoinPlusDoesNothing()
    {
        string[] screens = PlayerRun.Screens(PlayerRun.Run("frames 200\nclick RCMainPanel/DLInfomation\nclick Setting/Setting\nscreen\n" +
            "click quality/Low\nclick Perspective/Lock\nclick UICoinDiamond/Coin/Puls\nscreen\n"));
        // In the dump each switch's Image child is listed right after the option it sits under, so
        // at first the marks are on High and Free.
        Assert.Matches("quality\\s+Low\\s+High\\s+Image\\s+Perspective\\s+Free\\s+Image\\s+Lock\\s", screens[0]);
        // After the clicks the marks sit under Low and Lock.
        Assert.Matches("quality\\s+Low\\s+Image\\s+High\\s+Perspective\\s+Free\\s+Lock\\s+Image\\s", screens[1]);
        Assert.Matches("Coin\\s+Text \"1000\"", screens[1]);
        // Only the dump from the panel page onward is searched, so this checks that the coin plus
        // opened no RC page. The coins also stay at 1000.
        Assert.DoesNotContain("page RC", screens[1].Substring(screens[1].IndexOf("page DLInformationPanel")));
    }

    [Fact]
    public void AMapTapSetsTheTargetThatTheMinimapShowsUntilChangeClearsIt()
    {
        // screens[0] is the panel map after a tap. [1] is the in-round minimap 160 frames after
        // Back. [2] is the minimap after Change and Back.
        string[] screens = PlayerRun.Screens(PlayerRun.Run(Round + "click MiniMapBtn\ntouch 660 380\nrelease\nscreen\nclick DLInformationPanel/Back\nframes 160\nscreen\n" +
            "click MiniMapBtn\nclick Panel/Map/Change\nclick DLInformationPanel/Back\nframes 160\nscreen\n"));
        Assert.Matches("MapPoint\\s+Player\\s+PlayerImg\\(Clone\\)\\s+Target\\s+TargetImg\\(Clone\\)\\s+Enemy", screens[0]);
        // The minimap keeps a TargetImg under Target until Change, after which Target is empty in
        // screens[2].
        Assert.Matches("\\sTarget\\s+TargetImg\\(Clone\\)\\s+OSTarget\\s", screens[1]);
        Assert.Matches("\\sTarget\\s+OSTarget\\s", screens[2]);
    }

    [Fact]
    public void AnUnlockWithoutItsCoinsIsRefusedWithTheTipAndAPaidUnlockStaysLocked()
    {
        BootedGame.Start();
        RCPlayerData pd = RCPlayerData.Instance;
        Assert.True(Pointer.Click("RCMainPanel/DLInfomation"));
        BootedGame.Frames(1);
        try
        {
            int diamonds = pd.GetPropNum(20005), dlid = pd.DLid;
            // Adds the difference so the coins end at 2999, one short of the 3000 the first test
            // shows partner1 costing.
            pd.AddAll(20004, 2999 - pd.GetPropNum(20004));
            Assert.True(Pointer.Click("partner0/Btn"));                // the rider: no unlock
            Assert.NotNull(GameObject.Find("RenderTexObj").transform.Find("Idles/201_UI"));    // its idle model
            // The rider's row offers no unlock, so the click on BugBtn does not land.
            Assert.False(Pointer.Click("Panel/Partner/BugBtn"));
            Assert.True(Pointer.Click("partner1/Btn"));
            Assert.NotNull(GameObject.Find("RenderTexObj").transform.Find("Idles/1101_UI"));
            Assert.True(Pointer.Click("Panel/Partner/BugBtn"));
            Assert.Equal(1, pd.pDLList[1]);
            // The refused unlock leaves the coins at 2999 and raises the tip page. The tip is
            // cancelled before the next click.
            Assert.Equal(2999, pd.GetPropNum(20004));
            Assert.Contains("Text \"金币不足！\"", BootedGame.Describe(BootedGame.Page<RCTipPanel>()));
            Assert.True(Pointer.Click("RCTipPanel/Content/BtnCancel"));

            // After the unlock and 3 frames, the test expects the list entry to be set, the prop
            // kept as diamonds to be unchanged and DLid to stay as it was.
            Assert.True(Pointer.Click("partner2/Btn"));      // its row makes it a paid unlock
            Assert.True(Pointer.Click("Panel/Partner/BugBtn"));
            BootedGame.Frames(3);
            Assert.Equal(1, pd.pDLList[2]);
            Assert.Equal(diamonds, pd.GetPropNum(20005));
            Assert.Equal(dlid, pd.DLid);
        }
        finally
        {
            // Runs even after a failure so the shared game is not left inside the panel. The
            // click's result is ignored because Back may already have been pressed.
            Pointer.Click("DLInformationPanel/Back");
        }
    }

    [Fact]
    public void ASkillDoesNotRiseWithoutItsCoinsNorPastTheDinosaurLevelNorBelowItsLockLevel()
    {
        BootedGame.Start();
        RCPlayerData pd = RCPlayerData.Instance;
        pd.pDLLevel = 3;
        // 99 coins is one below the first skill's cost of 100.
        pd.AddAll(20004, 99 - pd.GetPropNum(20004));
        Assert.True(Pointer.Click("RCMainPanel/DLInfomation"));
        try
        {
            Assert.True(Pointer.Click("Setting/Skill"));
            Assert.True(Pointer.Click("Skill0/Btn"));
            Assert.True(Pointer.Click("Panel/Skill/UpGrand"));    // Cost[0]: 100 coins
            Assert.Equal(1, pd.pDLSkillLevel[0]);
            Assert.Equal(99, pd.GetPropNum(20004));
            Assert.Contains("Text \"金币不足！\"", BootedGame.Describe(BootedGame.Page<RCTipPanel>()));
            Assert.True(Pointer.Click("RCTipPanel/Content/BtnCancel"));

            // 99 + 1000 leaves 1099 coins, enough to pay, so the later refusals come from the
            // level limits and not from cost.
            pd.AddAll(20004, 1000);
            pd.pDLSkillLevel[0] = 3;                              // as a save at this level holds it
            Assert.True(Pointer.Click("Panel/Skill/UpGrand"));    // no higher than the dinosaur
            Assert.Equal(3, pd.pDLSkillLevel[0]);
            Assert.Equal(1099, pd.GetPropNum(20004));

            Assert.True(Pointer.Click("Skill3/Btn"));             // LockLevel 5: not selectable
            Assert.Equal(1, pd.CurSkillid);
            // CurSkillid 4 goes with pDLSkillLevel[3], as the asserts pair them. The skill is
            // forced because clicking Skill3 leaves CurSkillid at 1.
            pd.CurSkillid = 4;                                    // as a save from a higher level holds it
            Assert.True(Pointer.Click("Panel/Skill/UpGrand"));
            Assert.Equal(1, pd.pDLSkillLevel[3]);
            Assert.Equal(1099, pd.GetPropNum(20004));

            Assert.True(Pointer.Click("DLInformationPanel/Back"));  // the round reads the new level
            // Reads the ride's table row from the mount's name and compares entry 3 of pAtkHitLvl
            // with the value the round now uses.
            SEHDragonRideData ride = ConfigDataT<SEHDragonRideData>.dataMap[int.Parse(SEHCharacterManager.Instance.pRidePetName)];
            Assert.Equal(ride.pAtkHitLvl[3], SingletonNoMono<SEHDataLibLogic>.Instance.GetRideAtkHitVal());
        }
        finally
        {
            Pointer.Click("DLInformationPanel/Back");
            // Puts the level, skill choice and skill levels back to 1, then asks the data lib to
            // rebuild from the restored values for the tests that follow.
            pd.pDLLevel = 1;
            pd.CurSkillid = 1;
            for (int i = 0; i < pd.pDLSkillLevel.Count; i++) pd.pDLSkillLevel[i] = 1;
            SingletonNoMono<SEHDataLibLogic>.Instance.NotifyInitDataLib();
        }
    }

    [Fact]
    public void TheMapZoomsByPinchBetweenItsLimitsPansOnlyUpAndDownWithinTheZoomsRangeAndKeepsATargetOnTheMap()
    {
        BootedGame.Start();
        Assert.True(Pointer.Click("RCMainPanel/DLInfomation"));
        try
        {
            Assert.True(Pointer.Click("Setting/Map"));
            Transform map = GameObject.Find("MapGlobal(Clone)").transform.Find("BigMap/MapScale");
            // The map opens at its smallest zoom, 0.55.
            Assert.Equal(0.55f, map.localScale.x, 3);

            Swipe(640, 600, 700, 20);                             // down and right, far
            // The horizontal part of the swipe is ignored, and the vertical pan stops at -20 at
            // this zoom.
            Assert.Equal(0f, map.localPosition.x, 3);
            Assert.Equal(-20f, map.localPosition.y, 3);           // 20 at the smallest zoom

            // The fingers start 200 px apart, then move to 400 and 600 apart, so 0.03 of zoom per
            // 100 px gives 0.55 + 0.12 = 0.67.
            Pinch(540, 740, 440, 840, 340, 940);                  // 400 px further apart in two moves: +0.12
            Assert.Equal(0.67f, map.localScale.x, 3);
            // Two pinches to 1200 px apart would go past the top of the range, so the zoom stops
            // at 1.
            Pinch(340, 940, 40, 1240);
            Pinch(340, 940, 40, 1240);
            Assert.Equal(1f, map.localScale.x, 3);
            Assert.Equal(Vector2.zero, MapShareData.GetInstance().TargetPos);   // a pinch sets no target
            Swipe(640, 100, 640, 700);
            Swipe(640, 100, 640, 700);
            // Two upward swipes stop at 20 + (1 - 0.55) * 520 = 20 + 234 = 254, so the range grows
            // with the zoom.
            Assert.Equal(254f, map.localPosition.y, 3);           // 20 + (1 - 0.55) * 520

            // A single touch and release is a tap, which does set a target.
            Pointer.Touch(700, 400);
            Pointer.Release();
            Assert.NotEqual(Vector2.zero, MapShareData.GetInstance().TargetPos);

            // Change clears the target and recentres the map. A pinch from 600 to 40 px apart then
            // zooms back down to the 0.55 floor.
            Assert.True(Pointer.Click("Panel/Map/Change"));
            Assert.Equal(Vector2.zero, MapShareData.GetInstance().TargetPos);
            Assert.Equal(Vector3.zero, map.localPosition);
            Pinch(340, 940, 620, 660);
            Assert.Equal(0.55f, map.localScale.x, 3);
        }
        finally
        {
            Pointer.Click("DLInformationPanel/Back");
        }
    }

    [Fact]
    public void TheWorldMapMarksTheDangerousMonstersNearThePlayerAndNotTheHarmlessOnes()
    {
        BootedGame.Start();
        // The camps trade places at each start: the mount is put into camp 101's, then camp 110's.
        Transform mount = GameObject.Find(SEHCharacterManager.Instance.pRidePetName).transform;
        // Keeps the mount's start place so the finally block can put it back and give it 30 frames
        // to settle.
        Vector3 home = mount.position;
        try
        {
            // The camp of type Mon101 shows no marks, while the camp of type Mon110 shows at least
            // one.
            Assert.Equal(0, EnemyMarksAt(Camp(MonGatherTrigger.EGatherType.Mon101), mount));
            Assert.True(EnemyMarksAt(Camp(MonGatherTrigger.EGatherType.Mon110), mount) > 0);
        }
        finally
        {
            mount.position = home;
            BootedGame.Frames(30);
        }
    }

    static Vector3 Camp(MonGatherTrigger.EGatherType type)
    {
        // Includes inactive triggers and returns the place of the first one of that type.
        foreach (MonGatherTrigger trigger in GameObject.Find("MonGatherLogic").GetComponentsInChildren<MonGatherTrigger>(true))
            if (trigger.pEGatherType == type) return trigger.transform.position;
        // Throws when the scene has no trigger of that type, so a missing camp fails the test with
        // its name.
        throw new InvalidOperationException("no camp " + type);
    }

    // The active danger marks on the world map, opened with the mount standing at the given place.
    static int EnemyMarksAt(Vector3 place, Transform mount)
    {
        // The 30 frames let the round take in the new position before the map is opened.
        mount.position = place;
        BootedGame.Frames(30);
        Assert.True(Pointer.Click("RCMainPanel/DLInfomation"));
        Assert.True(Pointer.Click("Setting/Map"));
        int marks = 0;
        // Counts only the active children under the Enemy holder, so inactive marks are ignored.
        foreach (Transform mark in GameObject.Find("MapGlobal(Clone)").transform.Find("BigMap/MapScale/MapPoint/Enemy"))
            if (mark.gameObject.activeSelf) marks++;
        // Closes the panel so the next call can open it again from the HUD.
        Assert.True(Pointer.Click("DLInformationPanel/Back"));
        return marks;
    }

    // Two fingers down on a line at the screen's middle height, then moved apart or together,
    // a frame for each pair of places.
    static void Pinch(float a, float b, params float[] to)
    {
        // The first finger goes through Pointer and the second through InputState, both at height
        // 360, with a frame for the two touches to begin.
        Pointer.Touch(a, 360);
        InputState.SetSecondTouch(new Vector2(b, 360), TouchPhase.Began);
        BootedGame.Frames(1);
        // to holds pairs of first-finger and second-finger x, one move and one frame for each
        // pair.
        for (int i = 0; i < to.Length; i += 2)
        {
            Pointer.Drag(to[i], 360);
            InputState.SetSecondTouch(new Vector2(to[i + 1], 360), TouchPhase.Moved);
            BootedGame.Frames(1);
        }
        // Releasing the pointer ends the pinch, and the extra frame lets the map handle the
        // release before the next gesture.
        Pointer.Release();
        BootedGame.Frames(1);
    }

    static void Swipe(float x, float y, float toX, float toY)
    {
        Pointer.Touch(x, y);
        // Moves a tenth of the way first, then to the end, with no frame in between. The single
        // frame comes after the release.
        Pointer.Drag(x + (toX - x) / 10, y + (toY - y) / 10);
        Pointer.Drag(toX, toY);
        Pointer.Release();
        BootedGame.Frames(1);
    }
}
