using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using Pointer = UnityEngine.Host.Pointer;

// The round's fights through the player: a camp's monsters, attacks, kills, food, level-up, the
// mount's and the rider's deaths, revive, results and replay. The rules that play would take
// thousands of frames to reach (the timer, the kill target, the experience table) use the game's
// own calls in-process.
public class FightTests
{
    // Start, close the gift offer, turn right in place and ride into the camp that lies 4 units
    // to the right of the spawn point (the shuffle puts camp 109 there: 1000 HP, bite 50, 60 exp).
    const string IntoCamp = "frames 120\nclick FunBtns/BottomBtns/StartContent/BtnStart\nframes 5\nclick Content/Gift/BtnClose\nframes 20\n" +
        "touch 200 200\ndrag 300 200\nframes 54\ndrag 200 300\nframes 200\nrelease\n";

    static string Repeat(string commands, int times)
    {
        return string.Concat(Enumerable.Repeat(commands, times));
    }

    static string[] Screens(string output)
    {
        return output.Split("== screen").Skip(1).ToArray();
    }

    static int Hud(string screen, string bar)
    {
        return int.Parse(Regex.Match(screen, bar + @"\s+(?:HPNum|Text) ""(\d+)\\n").Groups[1].Value);
    }

    static string NewSave(string json)
    {
        string save = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"))).FullName;
        if (json != null) File.WriteAllText(Path.Combine(save, "RCPlayerData.json"), json);
        return save;
    }

    [Fact]
    public void RidingIntoACampSpawnsMonstersThatBiteBackAndBitesKillThemForGoldExperienceFoodAndALevel()
    {
        string save = NewSave(null);
        string[] s = Screens(PlayerRun.Run(IntoCamp + "frames 30\nscreen\n" + Repeat("click Skill/Attack\nframes 14\n", 20) + "screen\n" +
            "click BtnFood\nframes 10\nscreen\n" + Repeat("click Skill/Attack\nframes 14\n", 18) + "screen\nclick Sure\nframes 30\nscreen\n", save));
        Assert.Contains("Gather109 (4.0, 0.0, 0.0)", s[0]);
        // The camp's fifteen monsters are on the minimap.
        Assert.Equal(15, Regex.Matches(s[0], "EnemyImg").Count);
        Assert.Equal(1500, Hud(s[0], "Hp"));
        // One kill: 60 experience, 19 left, its body to eat; the monsters have bitten.
        Assert.Matches(@"Experience\s+Text ""60/100""[\s\S]*monsterNum\s+Text ""19""[\s\S]*BtnFood", s[1]);
        int hp = Hud(s[1], "Hp"), meat = Hud(s[1], "Meat");
        Assert.True(hp < 1500, s[1]);
        // Eating heals 20 % of 1500 and feeds 10, up to the bars' ends.
        Assert.Equal(Math.Min(hp + 300, 1500), Hud(s[2], "Hp"));
        Assert.Equal(Math.Min(meat + 10, 100), Hud(s[2], "Meat"));
        Assert.DoesNotContain("BtnFood", s[2]);
        // The second kill passes 100 experience: level 2, the mount refilled to its level-2 HP, the
        // tip (paused) with the mount's attack and HP from DLInformationData and its 100 coins reward (DinosaurExperienceData.Cost[2]).
        Assert.Matches(@"GetNum ""金币\+  50""\s+GetExperience ""经验\+  60""", s[3]);
        Assert.Matches(@"Level ""2""\s+Hp\s+HPNum ""1650\\n——\\n1650""[\s\S]*Experience\s+Text ""120/200""[\s\S]*monsterNum\s+Text ""18""", s[3]);
        Assert.Matches(@"page DLUpgradeTipPanel\s+DLUpgradeTipPanel\s+BG\s+Title\s+Text ""2""\s+Bg\s+AttackNum\s+Text ""66""\s+UpGradeAttackNum ""\+6""" +
            @"\s+HpNum\s+Text ""1650""\s+UpGradeHpNum ""\+150""\s+RewardNum\s+Text ""100""", s[3]);
        string timer = Regex.Match(s[3], @"GameTimer\s+Text ""([^""]+)""").Groups[1].Value;
        Assert.DoesNotContain("DLUpgradeTipPanel", s[4]);
        Assert.DoesNotMatch(@"GameTimer\s+Text """ + timer + "\"", s[4]);
        // Coins: 1000 + 50 and 52 (the second kill pays at level 2) + the level's 100.
        Assert.Contains("\"20004:1202\"", File.ReadAllText(Path.Combine(save, "RCPlayerData.json")));
    }

    [Fact]
    public void TheMountsDeathLeavesTheRiderToFightOnFootAndTheRidersDeathEndsInResultsAndAReplay()
    {
        string[] s = Screens(PlayerRun.Run(IntoCamp + "frames 1080\nscreen\nclick RCTipPanel/Content/BtnConfirm\nframes 60\nclick RoleSkill/Change\nframes 20\nscreen\n" +
            "click RoleSkill/Attack/Sword\nframes 30\nscreen\nframes 600\nscreen\nclick DLRebornPanel/Certain\nscreen\n" +
            "click RCTipPanel/Content/BtnCancel\nclick DLRebornPanel/Cancel\nscreen\nclick RePlay\nframes 30\nscreen\n"));
        // The mount is dead: its tip, the rider's own bars and on-foot buttons, the mount gone.
        Assert.Contains("Text \"在地图标识的地方拾取血瓶，可以复活你的恐龙！\"", s[0]);
        Assert.Matches(@"Head_0\][\s\S]*HPNum ""1000\\n——\\n1000""[\s\S]*RoleSkill\s+Attack\s+Bow\s+Change", s[0]);
        Assert.DoesNotContain("world 3101", s[1]);
        Assert.Contains("world 201 (2.7, 0.0, -0.1)", s[1]);
        // Change swaps the bow in (its button reads Sword); a shot costs 5 energy.
        Assert.Matches(@"RoleSkill\s+Attack\s+Sword\s+Change", s[1]);
        Assert.Equal(95, Hud(s[2], "Energy"));
        // The rider's death: the revive offer (no coin), a tip when confirming without one.
        Assert.Matches(@"HPNum ""0\\n——\\n1000""[\s\S]*page DLRebornPanel\s+DLRebornPanel\s+BG\s+FH\s+Text ""0""\s+Certain\s+Image \[Image/DL/DLRebornPanel/fh\]\s+Cancel", s[3]);
        Assert.Matches(@"page RCTipPanel\s+RCTipPanel\s+Content\s+Text ""复活币不足！""[\s\S]*page DLRebornPanel", s[4]);
        // Cancel: the failure results (a minute survived, killed by camp 109's 异特龙, nothing won).
        Assert.DoesNotContain("page DLRebornPanel", s[5]);
        Assert.Matches(@"page DLVictoryPanel\s+DLVictoryPanel\s+Failed\s+BG\s+Save\s+Num ""01:00""\s+Eat\s+Num ""0""\s+Hp\s+Num ""0""\s+" +
            @"Bit ""你被异特龙打死了""\s+WipeOut\s+Num ""0""\s+Gold\s+Num ""0""\s+RePlay", s[5]);
        // RePlay: a new round in place, on the mount again with a full timer.
        Assert.DoesNotContain("page DLVictoryPanel", s[6]);
        Assert.Matches(@"Head_3\][\s\S]*GameTimer\s+Text ""14:59""[\s\S]*HPNum ""1500\\n——\\n1500""[\s\S]*monsterNum\s+Text ""20""", s[6]);
        Assert.Contains("world 3101 (2.7, 0.0, -0.1)", s[6]);
    }

    [Fact]
    public void APotionHealsTheMountOrBringsItBackAndARevivalCoinRevivesTheRider()
    {
        string save = NewSave("{\"pListHadProp\": [\"20004:1000\", \"20005:100\", \"20006:1\", \"20007:2\", \"20008:0\"]}");
        string[] s = Screens(PlayerRun.Run(IntoCamp + "frames 300\nscreen\nclick AddHp\nframes 10\nscreen\nclick AddHp\nframes 10\nscreen\n" +
            "frames 1200\nscreen\nclick RCTipPanel/Content/BtnConfirm\nclick AddHp\nframes 40\nscreen\nframes 300\nscreen\nclick AddHp\nframes 5\nscreen\n" +
            "frames 1500\nscreen\nclick DLRebornPanel/Certain\nframes 30\nscreen\n", save));
        string potions = @"AddHp\s+Text ""{0}""";
        // Riding and bitten: a potion fills the mount; at full HP the next does nothing.
        Assert.True(Hud(s[0], "Hp") < 1500);
        Assert.Matches(string.Format(potions, 2), s[0]);
        Assert.Equal(1500, Hud(s[1], "Hp"));
        Assert.Matches(string.Format(potions, 1), s[1]);
        Assert.Matches(string.Format(potions, 1), s[2]);
        // On foot after the mount's death, the potion brings the mount back under the rider.
        Assert.DoesNotContain("world 3101", s[3]);
        Assert.Matches(@"Head_3\][\s\S]*HPNum ""1500\\n——\\n1500""", s[4]);
        Assert.Contains("world 3101", s[4]);
        Assert.Matches(string.Format(potions, 0), s[4]);
        // With none left, a bitten mount stays bitten.
        Assert.True(Hud(s[6], "Hp") < 1500 && Hud(s[6], "Hp") <= Hud(s[5], "Hp"), s[6]);
        // The revive coin: counted on the offer, spent on Certain, the rider up again on the mount.
        Assert.Matches(@"page DLRebornPanel\s+DLRebornPanel\s+BG\s+FH\s+Text ""1""", s[7]);
        Assert.DoesNotContain("page DLRebornPanel", s[8]);
        Assert.Matches(@"Head_3\][\s\S]*HPNum ""1500\\n——\\n1500""", s[8]);
    }

    [Fact]
    public void ASkillWorksFromItsLockLevelCostsItsEnergyOnceAndCoolsDown()
    {
        string[] s = Screens(PlayerRun.Run("frames 120\nclick FunBtns/BottomBtns/StartContent/BtnStart\nframes 5\nclick Content/Gift/BtnClose\nframes 20\n" +
            "click Skill/Skill2\nclick Skill/Skill3\nframes 30\nscreen\nclick Skill/Skill2\nframes 30\nscreen\n" +
            "touch 200 200\ndrag 200 300\nframes 5\nclick Skill/Skill1\nframes 30\nscreen\nrelease\nframes 420\nscreen\n", NewSave("{\"pDLLevel\": 3}")));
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
        BootedGame.Frames(20);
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
