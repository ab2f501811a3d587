/*
 * Sign-in row for one day, with a reward map, an art id, a day name, a tip value and a prop count
 * kept as a string.
 */
using System.Collections.Generic;

public class RCSignData : ConfigDataT<RCSignData>
{
    public static readonly string fileName;
    static RCSignData() { fileName = "Data/XML/RCXML/RCSignData"; }
    #region 属性
    /// <summary>
    /// 签到id

    /// </summary>
    public int id { get; set; }

    /// <summary>
    /// 签到礼包table（有需要留的表格可以进行修改）
    /// </summary>
    public Dictionary<int, int> getItem { get; set; }
    public string artId { get; set; }
    //天数名称
    public string dayName { get; set; }
    public int pTip { get; set; }
    /// <summary>
    /// Held as text, so callers must parse it before using it as a number.
    /// </summary>
    public string propNum { get; set; }
    #endregion
}
