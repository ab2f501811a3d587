/*
 * Describes one reward row of the second activity; the static constructor copies CONFIG_PATH into
 * fileName, so both name the same resource path.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 活动2宠物领取物品
/// </summary>
public class SecondActivityData : ConfigDataT<SecondActivityData>
{
    public static readonly string fileName;
    private const string CONFIG_PATH = "Data/XML/SecondActivityData";
    static SecondActivityData()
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
