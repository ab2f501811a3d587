/*
 * Holds one tool config row with int-to-int pay and get item maps, and turns its float lists for
 * position, rotation and scale into Vector3 values.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// 工具数据
/// </summary>
public class RCToolData : ConfigDataT<RCToolData>
{
    public static readonly string fileName;
    static RCToolData()
    {
        fileName = "Data/XML/RCXML/RCToolData";
    }

    public int id { get; set; }

    public string Name { get; set; }

    public string pChinese { get; set; }

    public int Had { get; set; }

    public int equip { get; set; }

    public int Hurt { get; set; }

    public int Score { get; set; }

    public int Type { get; set; }

    public Dictionary<int, int> payItem { get; set; }

    public Dictionary<int, int> getitem { get; set; }

    public string pPropImg { get; set; }

    /// <summary>
    /// 位置
    /// </summary>
    public List<float> pPos { get; set; }

    /// <summary>
    /// Reads indices 0 to 2 only, so pPos needs at least three floats: extras are ignored, fewer
    /// throw. For example, [1.5, 0, -2] gives (1.5, 0, -2).
    /// </summary>
    public Vector3 GetPos()
    {
        return new Vector3(pPos[0], pPos[1], pPos[2]);
    }

    /// <summary>
    /// 旋转
    /// </summary>
    public List<float> pRota { get; set; }

    /// <summary>
    /// Same three-element rule as GetPos, applied to pRota.
    /// </summary>
    public Vector3 GetRota()
    {
        return new Vector3(pRota[0], pRota[1], pRota[2]);
    }

    /// <summary>
    /// 缩放
    /// </summary>
    public List<float> pScale { get; set; }

    public Vector3 GetScale()
    {
        return new Vector3(pScale[0], pScale[1], pScale[2]);
    }
}
