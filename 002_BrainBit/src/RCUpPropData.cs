using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Each row is one upgradeable stat; propValue is keyed by level IDs, and maxLevel caps how many
/// levels are meant to apply.
/// </summary>
public class RCUpPropData : ConfigDataT<RCUpPropData>
{
    /// <summary>
    /// This table's resource path sits under RCXML, like the other RC tables.
    /// </summary>
    public static readonly string fileName;
    static RCUpPropData()
    {
        fileName = "Data/XML/RCXML/RCUpPropData";
    }

    /// <summary>
    /// id
    /// </summary>
    public int id { get; set; }

    /// <summary>
    /// 最高等级
    /// </summary>
    public int maxLevel { get; set; }

    /// <summary>
    /// 图标
    /// </summary>
    public string icon { get; set; }

    /// <summary>
    /// 标题
    /// </summary>
    public string title { get; set; }

    /// <summary>
    /// 名称
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// 详情
    /// </summary>
    public string detail { get; set; }

    /// <summary>
    /// 描述
    /// </summary>
    public string content { get; set; }

    /// <summary>
    ///  ID=等级 75001=1  75002=2 value=获得的属性值
    /// </summary>
    public Dictionary<int, float> propValue { get; set; }

    /// <summary>
    ///  升级需要XXX id：xx，num：xx
    /// </summary>
    public List<string> costValue { get; set; }

}
