/*
 * Checks the game's data layer in this process: the ConfigDataT tables loaded from the shipped
 * files, RCPlayerData's new profile and its save and load, and RandomHelper's picks. The profile
 * fact swaps RCPlayerData's private static mInstance and GAME_DATA_PATH for a new temporary
 * folder. It puts both back, together with the culture, in finally, so the booted game keeps its
 * own profile.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

// The config tables, the save and the random picks, in this process through the game's own code.
[Collection("Engine")]
public class DataTests
{
    /// <summary>
    /// A reader whose fileName names no shipped table; its dataMap is expected to be empty, not to
    /// throw.
    /// </summary>
    class NoTable : ConfigDataT<NoTable> { public static readonly string fileName = "Data/XML/NoSuchTable"; }

    [Fact]
    public void EveryShippedTableLoadsIntoItsReaderAndAMissingOneIsEmpty()
    {
        DLSkillData roar = ConfigDataT<DLSkillData>.dataMap[3];
        Assert.Equal(20, roar.Hurt.Count);
        Assert.Equal(new[] { "20004", "200" }, roar.Cost[1].Split(':'));
        Assert.Equal(3.2f, ConfigDataT<SEHDragonRideData>.dataMap[3101].pRunEftTotalLvl[2]);
        Assert.Equal(60, ConfigDataT<DLShopData>.dataMap[11].getItem[20005]);
        Assert.Empty(ConfigDataT<NoTable>.dataMap);

        // A value whose JSON type or name does not fit its property throws here.
        foreach (Type table in typeof(ConfigData).Assembly.GetTypes().Where(t => !t.IsAbstract && t.IsSubclassOf(typeof(ConfigData))))
            typeof(ConfigDataT<>).MakeGenericType(table).GetProperty("dataMap").GetValue(null);
        // At least two load tips are expected once all the tables above have been read.
        Assert.True(CfgCollectorManager.Instance.pLoadTipEditor.Count >= 2);
        Assert.Equal("角色1", RoleNumberData.Instance.GetName(1101));
        Assert.Equal(3, LotterySystemData.Instance.GetLotteryReward(1).Count);
    }

    [Fact]
    public void TheEndlessAndLotteryTablesAnswerThroughTheirOwnCalls()
    {
        HashSet<int> picked = new HashSet<int>();
        // The picks are compared whole with the table's keys, so every id must turn up in 100
        // draws and no id outside the table may appear.
        for (int i = 0; i < 100; i++) picked.Add(EndlessModeData.RandomData().id);
        Assert.Equal(ConfigDataT<EndlessModeData>.dataMap.Keys.OrderBy(id => id), picked.OrderBy(id => id));
        Assert.Equal(new[] { "3101", "4101", "5101" }, LotterySystemData.Instance.GetRole(2));
    }

    [Fact]
    public void ANewProfileComesFromTheTablesAndItsChangesSurviveASaveInAnyCulture()
    {
        // Reflection reaches the private singleton field so that the booted profile can be set
        // aside and later restored.
        FieldInfo instance = typeof(RCPlayerData).GetField("mInstance", BindingFlags.NonPublic | BindingFlags.Static);
        object booted = instance.GetValue(null);
        string dataPath = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
        CultureInfo culture = CultureInfo.CurrentCulture;
        // With the field cleared, the next read of Instance builds a profile under the temporary
        // path that is set next.
        instance.SetValue(null, null);
        Environment.SetEnvironmentVariable("GAME_DATA_PATH", Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N")));
        try
        {
            RCPlayerData pd = RCPlayerData.Instance;
            Assert.Equal(new[] { "1101|1", "2101|0", "3101|0", "4101|0", "5101|0" }, pd.pListRole);
            Assert.Equal(GlobalInitValue.pCoin, pd.GetPropNum(20004));
            Assert.Equal(GlobalInitValue.pDian, pd.GetPropNum(20005));
            Assert.Equal(Enumerable.Repeat(1, ConfigDataT<DLSkillData>.dataMap.Count), pd.pDLSkillLevel);

            // Load at this point must leave a field that was set beforehand unchanged.
            RCPlayerData unsaved = new RCPlayerData { pGameCount = 7 };
            unsaved.Load();
            Assert.Equal(7, unsaved.pGameCount);

            // de-DE writes 1.5 as "1,5", so the float and the sign date must still save and load
            // the same under it.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            Assert.True(pd.CheckSignDate());
            pd.AddAll(20004, 250);
            pd.pSkillNum[0] = 1.5f;
            pd.Save();
            RCPlayerData loaded = new RCPlayerData();
            loaded.Load();
            // After AddAll(20004, 250), the loaded coins are the starting pCoin plus 250.
            Assert.Equal(GlobalInitValue.pCoin + 250, loaded.GetPropNum(20004));
            Assert.Equal(1.5f, loaded.pSkillNum[0]);
            Assert.Equal(pd.pPreSignDate, loaded.pPreSignDate);
            Assert.Equal(pd.pListRole, loaded.pListRole);
        }
        finally
        {
            // Culture, data path and singleton are restored even when an assertion fails.
            CultureInfo.CurrentCulture = culture;
            Environment.SetEnvironmentVariable("GAME_DATA_PATH", dataPath);
            instance.SetValue(null, booted);
        }
    }

    [Fact]
    public void RandomPicksExcludeTheMaxAndTheExcludedOptions()
    {
        List<string> options = new List<string> { "a", "b", "c" };
        HashSet<int> seen = new HashSet<int>();
        for (int i = 0; i < 100; i++)
        {
            // GetRandom(0, 3) draws from 0 to 2: the maximum, 3, never appears, and all three
            // values must appear.
            seen.Add(RandomHelper.GetRandom(0, 3));
            Assert.NotEqual("a", RandomHelper.GetRandom(options, "a"));
            // With "a" and "b" both excluded, "c" is the only possible pick.
            Assert.Equal("c", RandomHelper.GetRandom(options, "a", "b"));
            Assert.Equal(1, RandomHelper.GetRandomBinary(5, 3));
        }
        Assert.Equal(new[] { 0, 1, 2 }, seen.OrderBy(n => n));
        // Asking for as many items as the list holds returns all three, in any order; asking for
        // two returns two distinct items.
        Assert.Equal(options, RandomHelper.GetRandomList(options, 3).OrderBy(o => o));
        Assert.Equal(2, RandomHelper.GetRandomList(options, 2).Distinct().Count());
    }
}
