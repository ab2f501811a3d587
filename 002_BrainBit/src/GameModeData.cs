/// <summary>
/// 游戏模式界面数据配置
/// </summary>
public class GameModeData : ConfigDataT<GameModeData>
{
    const string CONFIG_PATH = "Data/XML/GameModeData";
    public static readonly string fileName;
    static GameModeData()
    {
        fileName = CONFIG_PATH;
    }
    /// <summary>
    /// This record has no id property, unlike most tables here. gameMode is plain text.
    /// </summary>
    public string gameMode { get; set; }
    /// <summary>
    /// 道具id
    /// </summary>
    public int propId { get; set; }
    public string iconName { get; set; }
    /// <summary>
    /// 显示数量
    /// </summary>
    public int numShow { get; set; }
    /// <summary>
    /// des is free text shown as read from the table.
    /// </summary>
    public string des { get; set; }
    /// <summary>
    /// 搜索id
    /// </summary>
    public int searchId { get; set; }
}
