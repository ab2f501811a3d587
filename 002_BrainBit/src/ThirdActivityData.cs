/*
 * Same shape as the second activity's rows, for the third activity; fileName takes its value from
 * CONFIG_PATH in the static constructor.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 活动3宠物领取物品
/// </summary>
public class ThirdActivityData : ConfigDataT<ThirdActivityData>
{
    public static readonly string fileName;
    private const string CONFIG_PATH = "Data/XML/ThirdActivityData";
    static ThirdActivityData()
    {
        fileName = CONFIG_PATH;
    }

    /// <summary>
    /// 领取物品ID
    /// </summary>
    public int id { get; set; }

    /// <summary>
    /// 奖励
    /// </summary>
    public Dictionary<int, int> Reward { get; set; }
}
