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
}
