/*
 * Holds one endless-mode configuration row and picks a random row from the table kept in the
 * shared dataMap of ConfigDataT.
 */
using System.Collections.Generic;
using UnityEngine;

public class EndlessModeData : ConfigDataT<EndlessModeData>
{
    public static readonly string fileName;
    const string CONFIG_PATH = "Data/XML/EndlessModeData";
    static EndlessModeData()
    {
        fileName = CONFIG_PATH;
    }
    #region 属性
    public int id { get; set; }

    public string skyBox { get; set; }

    public string backGround { get; set; }

    public int roadSection { get; set; }

    public int count { get; set; }

    public List<string> startGroup { get; set; }

    public float runRate { get; set; }

    public float runRateMax { get; set; }
    #endregion
    #region 函数

    public static EndlessModeData RandomData()
    {
        int total = ConfigDataT<EndlessModeData>.dataMap.Keys.Count;
        int random = RandomHelper.GetRandom(total);

        EndlessModeData index = null;
        int i = 0;
        foreach (int id in ConfigDataT<EndlessModeData>.dataMap.Keys)
        {
            index = ConfigDataT<EndlessModeData>.dataMap[id];
            if (random == i)
            {
                break;
            }
            i++;
        }
        return index;
    }

    #endregion
}
