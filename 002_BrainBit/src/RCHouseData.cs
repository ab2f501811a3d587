/*
 * Row mapping one id to a dictionary from integer keys to names.
 */
using System.Collections.Generic;

public class RCHouseData : ConfigDataT<RCHouseData>
{
    public static readonly string fileName;
    static RCHouseData() { fileName = "Data/XML/RCXML/RCHouseData"; }
    #region 属性
    //房间类型，房屋名字列表
    public int id { get; set; }
    public Dictionary<int, string> type { get; set; }
    #endregion
}
