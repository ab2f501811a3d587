/*
 * Row mapping an id to a list of effect names, with its path under RCXML.
 */
using System.Collections.Generic;

public partial class RCSLGEffectData : ConfigDataT<RCSLGEffectData>
{
    public static readonly string fileName;
    static RCSLGEffectData() { fileName = "Data/XML/RCXML/RCSLGEffectData"; }
    #region 属性
    /// <summary>
    /// ID
    /// </summary>
    public int id { get; set; }
    /// <summary>
    /// 表情列表
    /// </summary>
    public List<string> effect { get; set; }
    #endregion
}
