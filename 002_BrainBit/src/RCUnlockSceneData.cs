using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Each row is one scene that can be unlocked; getItem maps the ID of each item granted on unlock
/// to its count.
/// </summary>
public class RCUnlockSceneData : ConfigDataT<RCUnlockSceneData>
{
    public static readonly string fileName;
    static RCUnlockSceneData()
    {
        fileName = "Data/XML/RCXML/RCUnlockSceneData";
    }

    /// <summary>
    /// 场景 ID
    /// </summary>
    public int id { get; set; }

    /// <summary>
    /// name is a plain string and is not the key; rows are looked up by id.
    /// </summary>
    public string name { get; set; }

    /// <summary>
    /// 解锁给予的道具 ID
    /// </summary>
    public Dictionary<int, int> getItem { get; set; }

    /// <summary>
    /// 资源 ID
    /// </summary>
    public string artId { get; set; }

    /// <summary>
    /// 购买需要的ID
    /// </summary>
    public int target { get; set; }

}
