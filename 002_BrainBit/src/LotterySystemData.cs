/*
 * Defines a lottery reward entry and a lazily created singleton that reads lottery settings by row
 * id. The first access to Instance builds the object, which loads the lottery data, and
 * RefreshData loads the same path again. Each getter fetches a named column through GetProperty
 * and then splits or parses the string it returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;


public class LuckDrawStruct : AbstractStruct
{
    public LuckDrawStruct()
    {

    }

    public int id
    {
        get;
        set;
    }

    /// <summary>
    /// 数量
    /// </summary>
    public int num
    {
        get;
        set;
    }

    /// <summary>
    /// 随机数
    /// </summary>
    public int randNum
    {
        get;
        set;
    }


}

public class LotterySystemData : IData
{
    public static readonly string fileName;

    List<LuckDrawStruct> luckDrawStruct;

    private LotterySystemData()
    {
        InitData("Data/LotterySystemData");
    }


    private static LotterySystemData instance;

    public static LotterySystemData Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new LotterySystemData();
            }

            return instance;
        }
    }

    public void RefreshData()
    {
        InitData("Data/LotterySystemData");
    }

    /// <summary>
    /// 根据id 获取 抽卡全随机次数
    /// </summary>
    /// <returns></returns>
    public int GetAllRandom(int id)
    {
        // int.Parse throws if the column text is not a whole number.
        return int.Parse(GetProperty("AllRandom", id));
    }

    /// <summary>
    /// 根据id 获取 抽奖人物掉落
    /// </summary>
    /// <returns></returns>
    public string[] GetRole(int id)
    {
        return GetProperty("Role", id).Split('|');
    }

    /// <summary>
    /// 根据id 获取 抽奖消耗金币
    /// </summary>
    /// <returns></returns>
    public string[] GetConsume(int id)
    {
        return GetProperty("Consume", id).Split(':');
    }

    /// <summary>
    /// 根据id，获取抽奖产出
    /// </summary>
    /// <returns></returns>
    public List<LuckDrawStruct> GetLotteryReward(int id)
    {
        string str = GetProperty("Item", id);

        // A new list replaces the field on each call, so a list returned earlier is not changed by
        // later calls.
        luckDrawStruct = new List<LuckDrawStruct>();

        string[] kind = str.Split('|');
        // Each '|'-separated segment must hold id:num:randNum. For example, "101:2:50|102:1:30"
        // gives two entries, and a segment with fewer than three parts throws.
        for (int i = 0; i < kind.Count(); i++)
        {
            string[] temp = kind[i].Split(':');
            LuckDrawStruct temp2 = new LuckDrawStruct();
            temp2.id = int.Parse(temp[0]);
            temp2.num = int.Parse(temp[1]);
            temp2.randNum = int.Parse(temp[2]);

            luckDrawStruct.Add(temp2);
        }

        return luckDrawStruct;

    }
}
