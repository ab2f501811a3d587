using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 龙怪物数据。
/// </summary>
public class SEHDragonMonData : ConfigDataT<SEHDragonMonData>
{
    /// <summary>
    /// The stat dictionaries are all int-to-int maps; each key is presumably a level, looked up in
    /// that dictionary.
    /// </summary>
    public static readonly string fileName;
    static SEHDragonMonData()
    {
        fileName = "Data/XML/SEH/SEHDragonMonData";
    }

    /// <summary>
    /// ID
    /// </summary>
    public int id { get; set; }

    /// <summary>
    /// 名称
    /// </summary>
    public string pName { get; set; }

    /// <summary>
    /// 经验
    /// </summary>
    public Dictionary<int, int> pExp { get; set; }

    /// <summary>
    /// 血量
    /// </summary>
    public Dictionary<int, int> pHp { get; set; }

    /// <summary>
    /// 攻击
    /// </summary>
    public Dictionary<int, int> pAtk { get; set; }

    /// <summary>
    /// 乐乐币
    /// </summary>
    public Dictionary<int, int> pCoin { get; set; }

    /// <summary>
    /// 是否能打掉
    /// </summary>
    public int pDanger { get; set; }
}
