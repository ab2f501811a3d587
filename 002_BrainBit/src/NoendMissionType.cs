/// <summary>
/// 随机后期任务类型配置表
/// </summary>
public class NoendMissionType : ConfigDataT<NoendMissionType>
{
    /// <summary>
    /// Resource path, set once from CONFIG_PATH by the static constructor.
    /// </summary>
    public static readonly string fileName;
    const string CONFIG_PATH = "Data/XML/NoendMissionType";
    static NoendMissionType()
    {
        fileName = CONFIG_PATH;
    }
    #region 属性
    public int id { get; set; }
    /// <summary>
    /// The icon is stored as an integer, not as an image name.
    /// </summary>
    public int missionIcon { get; set; }
    #endregion
}
