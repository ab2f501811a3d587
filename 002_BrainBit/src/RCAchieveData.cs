/*
 * Achievement configuration row with labels, a title, an icon and a description, plus several
 * integer maps for subtasks, targets and item unlocks.
 */
using System.Collections.Generic;

/// <summary>
/// 花名册数据
/// </summary>
public class RCAchieveData : ConfigDataT<RCAchieveData>
{
    #region 
    public static readonly string fileName;
    /// <summary>
    /// Path under the RCXML folder; the static constructor sets it before any static member of this
    /// type is used.
    /// </summary>
    static RCAchieveData() { fileName = "Data/XML/RCXML/RCAchieveData"; }
    #endregion
    #region 属性
    //id
    public int id { get; set; }
    //大类型标签
    public string typeName { get; set; }
    //子类型标签
    public string name { get; set; }
    //成就标题
    public string title { get; set; }
    //图片名字 batmanachieve1 
    public string iconImg { get; set; }
    //子目标个数 step:count
    public Dictionary<int, int> subTaskCount { get; set; }
    //成就描述
    public string content { get; set; }
    //目标个数 id:回去status值的方法名
    public Dictionary<int, int> taskTargetCount { get; set; }
    //需要获得的物品
    public List<string> getItem { get; set; }
    //成就打开的道具方法index1:设置道具的值 index2：你需要打开的道具index
    public Dictionary<int, int> getRankTaskTargetIndex { get; set; }
    #endregion
}
