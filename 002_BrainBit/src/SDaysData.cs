using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 活动_七日签到
/// </summary>
public class SDaysData : ConfigDataT<SDaysData>
{
    /// <summary>
    /// id is the sign-in day number, so it counts days and is not arbitrary.
    /// </summary>
    public static readonly string fileName;
    /// <summary>
    /// The resource path begins with a digit, unlike the class name.
    /// </summary>
    private const string CONFIG_PATH = "Data/XML/7DaysData";
    static SDaysData()
    {
        fileName = CONFIG_PATH;
    }

    /// <summary>
    /// 签到天数
    /// </summary>
    public int id { get; set; }

    /// <summary>
    /// 奖励
    /// </summary>
    public Dictionary<int, int> reward { get; set; }

    /// <summary>
    /// 提示信息
    /// </summary>
    public string tips { get; set; }
}
