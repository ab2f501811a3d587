/*
 * Maps display IDs to control IDs: the manager holds named TextClass entries, each with a list of
 * ID pairs and a lookup dictionary created on first use.
 */
using System.Collections.Generic;
/// <summary>
///显示的ID管理器
/// </summary>
public class TextClassManager
{
    public TextClassManager()
    {
        ManagetList = new List<TextClass>();
    }

    public List<TextClass> ManagetList { get; set; }
}
/// <summary>
/// 显示的ID类
/// </summary>
public class TextClass
{
    public TextClass()
    {
    }

    //ID名
    public string name { get; set; }
    //详细数据集合（键为值为ID的集合）
    public List<TextClassData> ListData { get; set; }

    private Dictionary<string, TextClassData> dicMapData;

    /// <summary>
    /// Creates an empty dictionary on the first call and returns that same instance afterwards, so
    /// a caller's additions persist; nothing here fills it from ListData.
    /// </summary>
    public Dictionary<string, TextClassData> GetMapData()
    {
        if (this.dicMapData == null)
        {
            this.dicMapData = new Dictionary<string, TextClassData>();
        }
        return this.dicMapData;
    }
}
/// <summary>
/// 显示的ID相关数据列表
/// </summary>
public class TextClassData
{
    public TextClassData()
    {
    }

    ////ID值(英文)
    public string ID { get; set; }
    //ID值对应相应的控件ID（中文）
    public int IntID { get; set; }
}
