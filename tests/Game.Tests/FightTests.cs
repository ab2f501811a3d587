using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using Pointer = UnityEngine.Host.Pointer;

// The round's fights: a camp's monsters, attacks, kills, food, level-up, the mount's and the
// rider's deaths, revive, results and replay, through the HUD's buttons in the game booted here,
// where a test can find the camp wherever the camps' shuffle put it and wait for what the
// monsters' random moves bring about. The rules that play would take thousands of frames to reach
// (the timer, the kill target, the experience table) use the game's own calls.
public class FightTests
{
    static int Hud(string screen, string bar)
    {
        return int.Parse(Regex.Match(screen, bar + @"\s+(?:HPNum|Text) ""(\d+)\\n").Groups[1].Value);
    }

    // The page's elements and texts while it shows, else nothing.
    static string Shown<T>() where T : UIBoxBase
    {
        T page = BootedGame.Page<T>();
        return page != null && page.pIsShow ? BootedGame.Describe(page) : "";
    }

    static Transform Mount()
    {
        return GameObject.Find(SEHCharacterManager.Instance.pRidePetName)?.transform;
    }

    // A press and release on the element, then a frame, as the player's click command does.
    static void Click(string path)
    {
        Assert.True(Pointer.Click(path));
        BootedGame.Frames(1);
    }

    // Bites (a press of Attack every 14 frames, at most 60) until the HUD matches.
    static string BiteUntil(string hud)
    {
        for (int i = 0; i < 60 && !Regex.IsMatch(Shown<DLMainPanel>(), hud); i++)
        {
            Click("Skill/Attack");
            BootedGame.Frames(14);
        }
        Assert.Matches(hud, Shown<DLMainPanel>());
        return Shown<DLMainPanel>();
    }

    // The rider up on mount 3101 again, its HP full (less a bite that may have landed since).
    static void OnTheMountAgain()
    {
        BootedGame.Until(() => Shown<DLMainPanel>().Contains("Head_3]"), 1800);
        Assert.Equal(1500, SEHCharacterManager.Instance.pPlayer.GetCurTotalHp());
        Assert.InRange(SEHCharacterManager.Instance.pPlayer.GetCurHp(), 1400, 1500);
        Assert.NotNull(Mount());
    }

    // A new round on mount 3101 at level 1 with the given potions and revive coins, begun from the
    // menu (which loads the world again: the camps trade places) with no kills or monsters left from
    // an earlier round (pooled as a replay pools them); then the mount is put where riding in would
    // bring it, at the near edge of camp 109 (1000 HP, bite 50, 60 exp), facing it.
    static void IntoCamp(int potions = 0, int reviveCoins = 0)
    {
        BootedGame.Start();
        if (MonGatherLogic.Instance != null) MonGatherLogic.Instance.NotifyRecycle();
        SingletonNoMono<SEHComponent>.Instance.ResetGameRound();
        RCPlayerData pd = RCPlayerData.Instance;
        pd.CurDLid = 3101;
        pd.pDLLevel = 1;
        pd.DLExperience = 0;
        pd.AddAll(20007, potions - pd.GetPropNum(20007));
        pd.AddAll(20006, reviveCoins - pd.GetPropNum(20006));
        TimeManager.Instance.GameResume();
        BootedGame.Frames(5);                   // a load hides its page a frame after the menu shows
        GameStateManager.Instance.ChangeGS<GSMain>();
        BootedGame.Until(() => BootedGame.Page<RCMainPanel>() != null && BootedGame.Page<RCMainPanel>().pIsShow);
        Click("FunBtns/BottomBtns/StartContent/BtnStart");
        BootedGame.Frames(5);
        Click("Content/Gift/BtnClose");
        BootedGame.Until(() => GameStateManager.Instance.pCurrentGS is GSGame);
        BootedGame.Frames(20);
        Mount().position = MonGatherLogic.Instance.transform.Find("Gather109").position - new Vector3(1.3f, 0, 0);
        Mount().rotation = Quaternion.Euler(0, 90, 0);
        BootedGame.Frames(30);
    }

    // Back on the menu, the camp's monsters pooled, the dinosaur at level 1 again.
    static void BackToTheMenu()
    {
        Time.timeScale = 1f;
        TimeManager.Instance.GameResume();
        MonGatherLogic.Instance.NotifyRecycle();
        RCPlayerData.Instance.pDLLevel = 1;
        RCPlayerData.Instance.DLExperience = 0;
        GameStateManager.Instance.ChangeGS<GSMain>();
        BootedGame.Until(() => BootedGame.Page<RCMainPanel>() != null && BootedGame.Page<RCMainPanel>().pIsShow);
    }

    [Fact]
    public void RidingIntoACampSpawnsMonstersThatBiteBackAndBitesKillThemForGoldExperienceFoodAndALevel()
    {
        IntoCamp();
        try
        {
            RCPlayerData pd = RCPlayerData.Instance;
            int coins = pd.GetPropNum(20004);
            string s = Shown<DLMainPanel>();
            // The camp's fifteen monsters are on the minimap.
            Assert.Equal(15, Regex.Matches(s, "EnemyImg").Count);
            Assert.Equal(1500, Hud(s, "Hp"));
            // One kill: 60 experience, 19 left, its body to eat; the monsters have bitten.
            s = BiteUntil(@"monsterNum\s+Text ""19""");
            Assert.Matches(@"Experience\s+Text ""60/100""", s);
            BootedGame.Until(() => Shown<DLMainPanel>().Contains("BtnFood"), 1800);
            UserCtl player = SEHCharacterManager.Instance.pPlayer;
            int hp = player.GetCurHp(), meat = player.GetCurHunger();
            Assert.True(hp < 1500, s);
            // Eating heals 20 % of 1500 and feeds 10, up to the bars' ends.
            Assert.True(Pointer.Click("BtnFood"));
            Assert.Equal(Math.Min(hp + 300, 1500), player.GetCurHp());
            Assert.Equal(Math.Min(meat + 10, 100), player.GetCurHunger());
            BootedGame.Frames(1);
            s = Shown<DLMainPanel>();
            Assert.DoesNotContain("BtnFood", s);
            // The second kill passes 100 experience: level 2, the mount refilled to its level-2 HP, the
            // tip (paused) with the mount's attack and HP from DLInformationData and its 100 coins reward (DinosaurExperienceData.Cost[2]).
            s = BiteUntil(@"monsterNum\s+Text ""18""");
            Assert.Matches(@"GetNum ""金币\+  50""\s+GetExperience ""经验\+  60""", s);
            Assert.Matches(@"Level ""2""\s+Hp\s+HPNum ""1650\\n——\\n1650""[\s\S]*Experience\s+Text ""120/200""", s);
            Assert.Matches(@"^DLUpgradeTipPanel\s+BG\s+Title\s+Text ""2""\s+Bg\s+AttackNum\s+Text ""66""\s+UpGradeAttackNum ""\+6""" +
                @"\s+HpNum\s+Text ""1650""\s+UpGradeHpNum ""\+150""\s+RewardNum\s+Text ""100""", Shown<DLUpgradeTipPanel>());
            string timer = Regex.Match(s, @"GameTimer\s+Text ""([^""]+)""").Groups[1].Value;
            Click("Sure");
            BootedGame.Frames(30);
            Assert.Equal("", Shown<DLUpgradeTipPanel>());
            Assert.DoesNotMatch(@"GameTimer\s+Text """ + timer + "\"", Shown<DLMainPanel>());
            // Coins: 50 and 52 (the second kill pays at level 2) and the level's 100.
            Assert.Equal(coins + 202, pd.GetPropNum(20004));
        }
        finally
        {
            BackToTheMenu();
        }
    }

    [Fact]
    public void TheMountsDeathLeavesTheRiderToFightOnFootAndTheRidersDeathEndsInResultsAndAReplay()
    {
        IntoCamp();
        SEHDragonRoleData role = ConfigDataT<SEHDragonRoleData>.dataMap[SEHCharacterManager.Instance.pPlayerName];
        float amount = role.pEnergyResVal;
        try
        {
            Vector3 at = Mount().position;
            // The mount is dead: its tip, the rider's own bars and on-foot buttons, the mount gone.
            BootedGame.Until(() => Shown<DLMainPanel>().Contains("Head_0]"), 1800);
            Assert.Contains("Text \"在地图标识的地方拾取血瓶，可以复活你的恐龙！\"", Shown<RCTipPanel>());
            Assert.Matches(@"Head_0\][\s\S]*HPNum ""1000\\n——\\n1000""[\s\S]*RoleSkill\s+Attack\s+Bow\s+Change", Shown<DLMainPanel>());
            Click("RCTipPanel/Content/BtnConfirm");
            BootedGame.Frames(60);
            Click("RoleSkill/Change");
            BootedGame.Frames(20);
            Assert.Null(Mount());
            Assert.True((GameObject.Find("201").transform.position - at).magnitude < 0.1f);   // on foot where it rode
            // Change swaps the bow in (its button reads Sword); a shot costs 5 energy, and 7 come
            // back at pEnergyTime (2 s), not at 7 s.
            Assert.Matches(@"RoleSkill\s+Attack\s+Sword\s+Change", Shown<DLMainPanel>());
            role.pEnergyResVal = 7;
            Click("RoleSkill/Attack/Sword");
            BootedGame.Frames(30);
            Assert.Equal(95, Hud(Shown<DLMainPanel>(), "Energy"));
            BootedGame.Frames(36);
            Assert.Equal(100, Hud(Shown<DLMainPanel>(), "Energy"));
            // The rider's death: the revive offer (no coin), a tip when confirming without one.
            BootedGame.Until(() => Shown<DLRebornPanel>() != "", 1800);
            Assert.Matches(@"HPNum ""0\\n——\\n1000""", Shown<DLMainPanel>());
            Assert.Matches(@"^DLRebornPanel\s+BG\s+FH\s+Text ""0""\s+Certain\s+Image \[Image/DL/DLRebornPanel/fh\]\s+Cancel", Shown<DLRebornPanel>());
            Click("DLRebornPanel/Certain");
            Assert.Contains("Text \"复活币不足！\"", Shown<RCTipPanel>());
            Assert.NotEqual("", Shown<DLRebornPanel>());
            // Cancel: the failure results (the time survived, killed by camp 109's 异特龙, nothing won).
            Click("RCTipPanel/Content/BtnCancel");
            Click("DLRebornPanel/Cancel");
            Assert.Equal("", Shown<DLRebornPanel>());
            Assert.Matches(@"^DLVictoryPanel\s+Failed\s+BG\s+Save\s+Num ""\d\d:\d\d""\s+Eat\s+Num ""0""\s+Hp\s+Num ""0""\s+" +
                @"Bit ""你被异特龙打死了""\s+WipeOut\s+Num ""0""\s+Gold\s+Num ""0""\s+RePlay", Shown<DLVictoryPanel>());
            // RePlay: a new round in place, on the mount again with a full timer.
            Click("RePlay");
            BootedGame.Frames(30);
            Assert.Equal("", Shown<DLVictoryPanel>());
            Assert.Matches(@"Head_3\][\s\S]*GameTimer\s+Text ""14:59""[\s\S]*HPNum ""1500\\n——\\n1500""[\s\S]*monsterNum\s+Text ""20""", Shown<DLMainPanel>());
            Assert.True((Mount().position - at).magnitude < 0.1f);
        }
        finally
        {
            role.pEnergyResVal = amount;
            BackToTheMenu();
        }
    }

    [Fact]
    public void APotionHealsTheMountOrBringsItBackAndARevivalCoinRevivesTheRider()
    {
        IntoCamp(potions: 2, reviveCoins: 1);
        try
        {
            string potions = @"AddHp\s+Text ""{0}""";
            // Riding and bitten: a potion fills the mount; at full HP the next does nothing.
            BootedGame.Until(() => Hud(Shown<DLMainPanel>(), "Hp") < 1500, 1800);
            Assert.Matches(string.Format(potions, 2), Shown<DLMainPanel>());
            UserCtl player = SEHCharacterManager.Instance.pPlayer;
            Assert.True(Pointer.Click("AddHp"));
            Assert.Equal(1500, player.GetCurHp());
            Click("AddHp");
            Assert.Matches(string.Format(potions, 1), Shown<DLMainPanel>());
            // On foot after the mount's death, once the rider is bitten, the potion brings the mount
            // back under the rider (the stick held forward meanwhile, released on the mount).
            BootedGame.Until(() => Mount() == null && Shown<DLMainPanel>().Contains("Head_0]"), 1800);
            Click("RCTipPanel/Content/BtnConfirm");
            BootedGame.Until(() => player.GetCurHp() < 1000, 1800);
            Pointer.Touch(200, 200);
            BootedGame.Frames(1);
            Pointer.Drag(200, 300);
            BootedGame.Frames(1);
            Click("AddHp");
            OnTheMountAgain();
            Pointer.Release();
            Assert.Matches(string.Format(potions, 0), Shown<DLMainPanel>());
            // With none left, a bitten mount stays bitten.
            BootedGame.Until(() => Hud(Shown<DLMainPanel>(), "Hp") < 1500, 1800);
            int hp = Hud(Shown<DLMainPanel>(), "Hp");
            Click("AddHp");
            BootedGame.Frames(5);
            Assert.True(Hud(Shown<DLMainPanel>(), "Hp") <= hp);
            // The mount dead again, the rider stands where it fell.
            BootedGame.Until(() => Mount() == null, 1800);
            Vector3 at = GameObject.Find("201").transform.position;
            BootedGame.Frames(60);
            Assert.True((GameObject.Find("201").transform.position - at).magnitude < 0.1f);
            // The revive coin: counted on the offer, spent on Certain, the rider up again on the mount.
            BootedGame.Until(() => Shown<DLRebornPanel>() != "", 1800);
            Assert.Matches(@"^DLRebornPanel\s+BG\s+FH\s+Text ""1""", Shown<DLRebornPanel>());
            Click("DLRebornPanel/Certain");
            Assert.Equal("", Shown<DLRebornPanel>());
            OnTheMountAgain();
        }
        finally
        {
            BackToTheMenu();
        }
    }

    [Fact]
    public void ASkillWorksFromItsLockLevelCostsItsEnergyOnceAndCoolsDown()
    {
        string[] s = PlayerRun.Screens(PlayerRun.Run("frames 120\nclick FunBtns/BottomBtns/StartContent/BtnStart\nframes 5\nclick Content/Gift/BtnClose\nframes 40\n" +
            "click Skill/Skill2\nclick Skill/Skill3\nframes 30\nscreen\nclick Skill/Skill2\nframes 30\nscreen\n" +
            "touch 200 200\ndrag 200 300\nframes 5\nclick Skill/Skill1\nframes 30\nscreen\nrelease\nframes 420\nscreen\n", PlayerRun.NewSave("{\"pDLLevel\": 3}")));
        // At level 3 the trample (skill 2) stamps for 30 energy and cools down 15 s; the tail
        // sweep (skill 3, level 5) stays locked and costs nothing.
        Assert.Matches(@"Skill2\s+Image fill=0.00\s+Text ""14""\s+Skill3\s+Lock\s+Text ""5级解锁""", s[0]);
        Assert.Equal(70, Hud(s[0], "Energy"));
        // Pressed again while cooling down: no second cost.
        Assert.Matches(@"Skill2\s+Image fill=0.07\s+Text ""13""", s[1]);
        Assert.True(Hud(s[1], "Energy") >= 70);
        // The sprint (skill 1) needs the stick forward, costs 20 and shows its own countdown.
        Assert.Matches(@"Skill1\s+Image fill=[\d.]+\s+Text ""\d+""\s+Skill2\s+Image", s[2]);
        Assert.InRange(Hud(s[2], "Energy"), Hud(s[1], "Energy") - 20, Hud(s[1], "Energy") - 18);
        Assert.Matches(@"Skill1\s+Skill2\s+Skill3\s+Lock", s[3]);
    }

    [Fact]
    public void SpentEnergyComesBackByTheTablesAmountAtTheTablesInterval()
    {
        RCRoundPageTests.BeginRound();
        SEHDragonRideData ride = ConfigDataT<SEHDragonRideData>.dataMap[int.Parse(SEHCharacterManager.Instance.pRidePetName)];
        float amount = ride.pEnergyResVal;
        // 5 every pEnergyTime (2 s), the amount apart from the interval; the rider's own on foot
        // is in TheMountsDeathLeavesTheRiderToFightOnFoot...
        ride.pEnergyResVal = 5;
        try
        {
            SEHRidePetPhy mount = Mount().GetComponent<SEHRidePetPhy>();
            Assert.True(mount.IsEnoughEne(30));
            BootedGame.Frames(66);
            Assert.Equal(mount.pTotalEne - 25, mount.pEne);
        }
        finally
        {
            ride.pEnergyResVal = amount;
        }
    }

    [Fact]
    public void ExperienceLevelsUpOnlyPastTheTablesThresholdOneLevelAtATimeUpToTwenty()
    {
        BootedGame.Start();
        RCPlayerData pd = RCPlayerData.Instance;
        int level = pd.pDLLevel, experience = pd.DLExperience;
        try
        {
            pd.pDLLevel = 1;
            pd.DLExperience = 0;
            int coins = pd.GetPropNum(20004);
            pd.UpGradeDLLevel(99);
            Assert.Equal(1, pd.pDLLevel);
            Assert.False(BootedGame.Page<DLUpgradeTipPanel>()?.pIsShow ?? false);
            // 101 passes ExperienceNum[1] = 100: level 2, its reward Cost[2] = 100 coins, the tip
            // shown and the game paused until Sure.
            pd.UpGradeDLLevel(2);
            Assert.Equal(2, pd.pDLLevel);
            Assert.Equal(coins + 100, pd.GetPropNum(20004));
            Assert.True(BootedGame.Page<DLUpgradeTipPanel>().pIsShow);
            Assert.Equal(0f, Time.timeScale);
            Assert.True(Pointer.Click("DLUpgradeTipPanel/Sure"));
            Assert.False(BootedGame.Page<DLUpgradeTipPanel>().pIsShow);
            Assert.Equal(1f, Time.timeScale);
            // Far past the next thresholds, one call still raises one level.
            pd.UpGradeDLLevel(400);
            Assert.Equal(3, pd.pDLLevel);
            Assert.Equal(501, pd.DLExperience);
            Pointer.Click("DLUpgradeTipPanel/Sure");
            // Level 20 is the cap: the last step keeps no more than ExperienceNum[19], and then
            // nothing is added.
            pd.pDLLevel = 19;
            pd.DLExperience = 1850;
            pd.UpGradeDLLevel(500);
            Assert.Equal(20, pd.pDLLevel);
            Assert.Equal(1900, pd.DLExperience);
            Pointer.Click("DLUpgradeTipPanel/Sure");
            pd.UpGradeDLLevel(50);
            Assert.Equal(20, pd.pDLLevel);
            Assert.Equal(1900, pd.DLExperience);
        }
        finally
        {
            pd.pDLLevel = level;
            pd.DLExperience = experience;
            Time.timeScale = 1f;
        }
    }

    [Fact]
    public void TheRoundIsWonAtTheKillTargetAndLostWhenTheTimerRunsOutAndRePlayStartsAgain()
    {
        BootedGame.Start();
        Assert.True(Pointer.Click("FunBtns/BottomBtns/StartContent/BtnStart"));
        BootedGame.Frames(5);
        Assert.True(Pointer.Click("Content/Gift/BtnClose"));
        BootedGame.Until(() => GameStateManager.Instance.pCurrentGS is GSGame);
        try
        {
            RCPlayerData pd = RCPlayerData.Instance;
            SEHComponent round = SEHComponent.Instance;
            ActivityOnlineCtl timer = ActivityOnlineCtl.Instance;
            DLMainPanel hud = BootedGame.Page<DLMainPanel>();
            Assert.True(hud.pIsShow);
            // Kills as a monster's death counts them (by name and by id).
            for (int i = 0; i < 19; i++)
            {
                round.AddCurRoundKill("迅猛龙");
                round.AddCuridRoundKill(101);
            }
            BootedGame.Frames(6);
            Assert.False(BootedGame.Page<DLVictoryPanel>()?.pIsShow ?? false);
            Assert.Matches(@"monsterNum\s+Text ""1""", BootedGame.Describe(hud));
            round.AddCurRoundKill("迅猛龙");
            round.AddCuridRoundKill(101);
            BootedGame.Frames(1);
            DLVictoryPanel results = BootedGame.Page<DLVictoryPanel>();
            Assert.True(results.pIsShow);
            Assert.Matches(@"^DLVictoryPanel\s+Pass\s+RePlay$", BootedGame.Describe(results));
            Assert.Equal(0f, Time.timeScale);
            // A win's replay pays a fixed 100 coins and 1000 diamonds and starts the round again.
            int coins = pd.GetPropNum(20004), diamonds = pd.GetPropNum(20005);
            Assert.True(Pointer.Click("DLVictoryPanel/RePlay"));
            BootedGame.Frames(1);
            Assert.False(results.pIsShow);
            Assert.Equal(coins + 100, pd.GetPropNum(20004));
            Assert.Equal(diamonds + 1000, pd.GetPropNum(20005));
            Assert.Equal(0, round.GetTotalKillNum());
            Assert.Equal(1f, Time.timeScale);
            Assert.True(timer.pGameTime > 899f);
            // Time runs out: lost, with "time is up" as the cause.
            timer.mGameTime = 0.05f;
            BootedGame.Frames(3);
            Assert.True(results.pIsShow);
            Assert.Matches(@"Failed\s+BG\s+Save\s+Num ""15:00""[\s\S]*Bit ""时间到了""\s+WipeOut\s+Num ""0""", BootedGame.Describe(results));
            Assert.True(Pointer.Click("DLVictoryPanel/RePlay"));
            BootedGame.Frames(1);
            Assert.True(timer.pGameTime > 899f);
        }
        finally
        {
            Time.timeScale = 1f;
            GameStateManager.Instance.ChangeGS<GSMain>();
            BootedGame.Frames(120);
        }
    }
}
