/*
 * Describes one prop config row; the static constructor sets fileName, the resource path shared by
 * every row of this type.
 */
using UnityEngine;


/// <summary>
/// 道具相关的数据
/// </summary>
public partial class RCSLGPropData : ConfigDataT<RCSLGPropData>
{
    public static readonly string fileName;
    static RCSLGPropData()
    {
        fileName = "Data/XML/RCXML/RCSLGPropData";
    }
    public int id { get; set;}				// 道具ID
    public string showerTub { get; set; }			// 拿着什么澡盆出场
    public string foodProp { get; set; }		    // 喂食道具
    public string playProp { get; set; }			// 玩耍道具
    public int Num { get; set; }					// 数量
    public int Skill { get; set; }				// 散发技能
    

}
