/// <summary>
/// Configuration row of id, type and a value kept as a string, so any parsing is left to the
/// caller.
/// </summary>
public class GlobalData : ConfigDataT<GlobalData>
{
    public static readonly string fileName;
    const string CONFIG_PATH = "Data/XML/GlobalData";
    static GlobalData()
    {
        fileName = CONFIG_PATH;
    }
    #region 属性
    public int id { get; set; }
    public string type { get; set; }
    public string value { get; set; }
    #endregion
}
