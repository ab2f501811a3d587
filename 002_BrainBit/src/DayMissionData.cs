/*
 * Daily mission configuration rows. The static constructor copies the private CONFIG_PATH constant
 * into the public static fileName, so the path is written only once. The reward dictionary maps
 * int keys to int values, one entry per key.
 */
using System.Collections.Generic;
using UnityEngine;

public class DayMissionData : ConfigDataT<DayMissionData>
{
    public static readonly string fileName;
    private const string CONFIG_PATH = "Data/XML/MissionDayData";

    public int id { get; set; }//任务ID
    public string missionIcon { get; set; }//任务icon
    public string missionContent { get; set; }//任务MissionContent
    public Dictionary<int, int> reward { get; set; }//奖励
    public int parameter { get; set; }//跳转参数
    public int jumpUI { get; set; }//跳转0不跳1商店2忍者页3关卡

    static DayMissionData()
    {
        fileName = CONFIG_PATH;
    }
}
