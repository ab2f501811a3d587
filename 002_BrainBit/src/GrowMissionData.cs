using System.Collections.Generic;

/// <summary>
/// 成长任务配置表
/// </summary>
public class GrowMissionData : ConfigDataT<GrowMissionData>
{
    public static readonly string fileName;
    /// <summary>
    /// The file is MissionGrowData, not GrowMissionData; keep the path as written.
    /// </summary>
    const string CONFIG_PATH = "Data/XML/MissionGrowData";
    static GrowMissionData()
    {
        fileName = CONFIG_PATH;
    }
    #region 属性
    /// <summary>
    /// 任务ID
    /// </summary>
    public int id { get; set; }

    /// <summary>
    /// 任务图标
    /// </summary>
    public string missionIcon { get; set; }

    /// <summary>
    /// missionContent is text, while the reward is an int-to-int map.
    /// </summary>
    public string missionContent { get; set; }
    /// <summary>
    /// 奖励
    /// </summary>
    public Dictionary<int,int>  reward { get; set; }
    /// <summary>
    /// 参数
    /// </summary>
    public int parameter { get; set; }
    /// <summary>
    /// 前往UI
    /// </summary>
    public int jumpUI { get; set; }
    #endregion
}
