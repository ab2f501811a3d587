/*
 * Award table for a bomb-hitting rating, giving the maximum hit count, the hit counts for low,
 * middle and high ratings, and a reward map for each rating.
 */
using System.Collections.Generic;

public class RCAIAwardData : ConfigDataT<RCAIAwardData>
{
    public static readonly string fileName;
    static RCAIAwardData() { fileName = "Data/XML/RCXML/RCAIAwardData"; }
    #region 属性
    public int id { get; set; } //ID
    public int maxHit { get; set; } //炸弹打飞最大次数
    public int lowLevel { get; set; } //低级评价次数
    public int middleLevel { get; set; } //中级评价次数
    public int highLevel { get; set; } //高级评价次数
    public Dictionary<int, int> lowItem { get; set; } //低级评价奖品
    public Dictionary<int, int> middleItem { get; set; } //中级评价奖品
    public Dictionary<int, int> highItem { get; set; } //高级评价奖品
    #endregion
}
