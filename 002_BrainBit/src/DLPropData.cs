/// <summary>
/// One record per prop, loaded from the table named in fileName. The giftid and shopid columns link
/// each prop to a gift-pack record and a shop entry.
/// </summary>
public class DLPropData : ConfigDataT<DLPropData>
{
    /// <summary>
    /// 配置表名字
    /// </summary>
    public readonly static string fileName = "Data/XML/CJXML/CJPropData";

    /// <summary>
    /// 道具掉落难度积分
    /// </summary>
    public int getScore { get; set; }

    /// <summary>
    /// 道具持续时间
    /// </summary>
    public int basisTime { get; set; }

    /// <summary>
    /// 道具类型
    /// </summary>
    public string type { get; set; }

    /// <summary>
    /// Holds text only and has no description. It is kept apart from the numeric ids above.
    /// </summary>
    public string name { get; set; }

    /// /// 道具对应的礼包ID
    public int giftid { get; set; }

    /// /// 道具对应的商店ID
    public int shopid { get; set; }

    /// /// 不在游戏内时的道具使用限制提醒ID
    public string tips { get; set; }
}
