using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 存档任务数据
/// </summary>
public class RecordMissionData : ConfigDataT<RecordMissionData>
{
    /// <summary>
    /// fileName is set once in the static constructor and is read only after that.
    /// </summary>
    public static readonly string fileName;
    /// <summary>
    /// CONFIG_PATH is not the same as the class name, so any table lookup has to go through
    /// fileName and not the type name.
    /// </summary>
    private const string CONFIG_PATH = "Data/XML/MissionRecordData";
    static RecordMissionData()
    {
        fileName = CONFIG_PATH;
    }

    /// <summary>
    /// 任务ID
    /// </summary>
    public int id { get; set; }

    /// <summary>
    /// 任务图标（非背景类型时使用）
    /// </summary>
    public string missionIcon { get; set; }

    /// <summary>
    /// 任务内容（任务背景类型时显示）
    /// </summary>
    public string missionContent { get; set; }

    /// <summary>
    /// 奖励（势力转换列，数量为-1表示扣囤积，否则为增加数量 奖励类型字段为21	势力转换，奖励数量字段为奖励类型：奖励数量）
    /// </summary>
    public Dictionary<int, int> reward { get; set; }

    /// <summary>
    /// 参数（记录数值　每次记录对这个数值的变化进行超越判定）
    /// </summary>
    public int parameter { get; set; }

    /// <summary>
    /// 正面素材ID（为0时，为天使素材）
    /// </summary>
    public int forntId { get; set; }

    /// <summary>
    /// 负面素材ID（为0时，为魔鬼素材）
    /// </summary>
    public int backId { get; set; }

    /// <summary>
    /// 位置(1：日常 2：七日目标 3：日常挑战 4：关卡 5:累计挑战)
    /// </summary>
    public int jumpUI { get; set; }
}
