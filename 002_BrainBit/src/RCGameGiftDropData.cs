/*
 * Row mapping one id to a list of gift ids, with its path under RCXML.
 */
using System.Collections.Generic;

public class RCGameGiftDropData : ConfigDataT<RCGameGiftDropData>
{
    public static readonly string fileName;
    static RCGameGiftDropData() { fileName = "Data/XML/RCXML/RCGameGiftDropData"; }
    #region 属性
    //id
    public int id { get; set; }
    //礼包表
    public List<int> giftsId { get; set; }
    #endregion
}
