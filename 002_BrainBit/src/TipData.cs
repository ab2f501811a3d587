/*
 * Carries a tip's type, text and related box.
 */
using UnityEngine;

public class TipData
{
    /// <summary>
    /// 小提示的类型。
    /// </summary>
    public EnumDataDef.TipType type { set; get; }

    /// <summary>
    /// 持续显示的内容。
    /// </summary>
    public string Content { set; get; }

    public UIBoxBase intentBox { set; get; }

    /// <summary>
    /// Defaults give a Confirm tip with empty text and no box, so new TipData() is valid.
    /// </summary>
    public TipData(EnumDataDef.TipType _type = EnumDataDef.TipType.Confirm, string _content = "",UIBoxBase _intentBox = null)
    {
        type = _type;
        Content = _content;
        intentBox = _intentBox;
    }
}
