/*
 * Level box row giving a star cost and an integer reward map for one level id.
 */
using System.Collections.Generic;

public class RCLevelBoxData : ConfigDataT<RCLevelBoxData>
{
    public static readonly string fileName;
    static RCLevelBoxData() { fileName = "Data/XML/RCXML/RCLevelBoxData"; }
    #region 属性
    //关卡ID
    public int id { get; set; }
    //消耗星星数量
    public int pCostStars { get; set; }
    //奖励
    public Dictionary<int, int> pAwardItem { get; set; }
    #endregion
}
