/*
 * Describes one gift entry of a configuration table, pairing reward item counts with art, text and
 * layout settings for its display.
 */
using AldeDex;
using System.Collections.Generic;
public class DLGiftData:ConfigDataT<DLGiftData>
{
    /// <summary>
    /// Shared by all records, this path names the gift table rather than any single gift.
    /// </summary>
    public static readonly string fileName = "Data/XML/RCXML/RCGiftData";
    //功能ID
    public int searchID { get; set; }
    public List<float> addImgPos { get; set; }
    public int addImgCtl { get; set; }
    public string name { get; set; }
    public int type { get; set; }
    public int spill { get; set; }
    /// <summary>
    /// Keyed by item, with the count given of that item.
    /// </summary>
    public Dictionary<int,int> getItem { get; set; }
    public string baseMapId { get; set; }
    public string costHintId { get; set; }
    public string artId { get; set; }
    public string propId { get; set; }

    public string giftTitleId{ get; set; }
    //ID位置（0 竖着；1 横着）
    public int pPosType { get; set; }
}
