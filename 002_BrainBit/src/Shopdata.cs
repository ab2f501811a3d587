using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Each row is one shop entry, bought with costValue units of costItem, which gives getItem.
/// </summary>
public class Shopdata : ConfigDataT<Shopdata>
{
    private const string CONFIG_PATH = "Data/XML/Shopdata";
    public static readonly string fileName;
    static Shopdata()
    {
        fileName = CONFIG_PATH;
    }

    /// <summary>
    /// 物品ID
    /// </summary>
    public int id { get; set; }

    /// <summary>
    /// 类型(主要用来确定走那一套UI流程，统一弹出框部分)
    /// </summary>
    public int type { get; set; }

    /// <summary>
    /// 是否散播(是走散播弹出框还是二跳确认框)
    /// </summary>
    public bool spill { get; set; }

    /// <summary>
    /// 正常售卖的界面不显示购买
    /// </summary>
    public bool hide { get; set; }

    /// <summary>
    /// HangHarm is a bool read straight from the row.
    /// </summary>
    public bool HangHarm { get; set; }

    /// <summary>
    /// 购买后获得的物品ID/数量
    /// </summary>
    public Dictionary<int, int> getItem { get; set; }

    /// <summary>
    /// 花费的物品ID
    /// </summary>
    public int costItem { get; set; }

    /// <summary>
    /// 花费的物品数量
    /// </summary>
    public float costValue { get; set; }

    /// <summary>
    /// 资源ID
    /// </summary>
    public int artId { get; set; }

    /// <summary>
    /// 礼包名字
    /// </summary>
    public int giftTitleId { get; set; }    

    public int baseMapId { get; set; }

    public int costHintId { get; set; }

    /// <summary>
    /// 渠道ID
    /// </summary>
    public int channelID { get; set; }

    /// <summary>
    /// 渠道信息
    /// </summary>
    public int channelInfo { get; set; }

    /// <summary>
    /// 渠道搜索ID
    /// </summary>
    public int searchID { get; set; }

    /// <summary>
    /// 渠道头部ID
    /// </summary>
    public int iconFirstID { get; set; }

    /// <summary>
    /// 渠道广告ID
    /// </summary>
    public int adInfo { get; set; }


}
