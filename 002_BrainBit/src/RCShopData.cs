/*
 * Shop row with what is paid and what is received as integer maps, a single cost item and amount,
 * display art ids, a gift id and a map of extra rewards.
 */
using System.Collections.Generic;

public class RCShopData : ConfigDataT<RCShopData>
{
    public static readonly string fileName;
    static RCShopData() { fileName = "Data/XML/RCXML/RCShopData"; } 
    #region 
    public Dictionary<int, int> payItem { get; set; }
    public int id { get; set; }
    public int type { get; set; }
    public bool spill { get; set; }
    public Dictionary<int, int> getItem { get; set; }
    public int costItem { get; set; }
    public int costValue { get; set; }
    public string baseMapId { get; set; }
    public string costHintId { get; set; }
    public string artId { get; set; }
    /// <summary>
    /// showGetItem is a separate list, so the displayed items need not match the keys of getItem.
    /// </summary>
    public List<int> showGetItem { get; set; }
    public int giftid { get; set; }
    public Dictionary<int, int> additional { get; set; }
    public string miniArtId { get; set; }
    public string giftTipBG { get; set; }
    public string giftName { get; set; }
    #endregion
}
