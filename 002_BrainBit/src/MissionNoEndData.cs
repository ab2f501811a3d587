/// <summary>
/// 随机后期任务配置表
/// </summary>
public class MissionNoEndData : ConfigDataT<MissionNoEndData>
{
    /// <summary>
    /// Resource path, set once from CONFIG_PATH by the static constructor.
    /// </summary>
    public static readonly string fileName;
    const string CONFIG_PATH = "Data/XML/MissionNoEndData";
    static MissionNoEndData()
    {
        fileName = CONFIG_PATH;
    }
    #region 属性
    public int id { get; set; }
    public int missionTypeId { get; set; }
    public int order { get; set; }
    public int missionIcon { get; set; }
    public string missionContent { get; set; }
    /// <summary>
    /// The reward is split into a type and a single value here, not held as a map.
    /// </summary>
    public int rewardType { get; set; }
    public int rewardValue { get; set; }
    public int parameter { get; set; }
    #endregion
}
