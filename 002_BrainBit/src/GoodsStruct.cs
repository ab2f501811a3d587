/* 文件名：CommonStruct.cs
 * 功能：定义基本的结构。
 * 
 ***************************************/

/// <summary>
/// 物品结构体
/// </summary>
public class GoodsStruct : AbstractStruct
{
    /// <summary>
    /// 物品ID
    /// </summary>
    public int id { get; set; }
    /// <summary>
    /// 物品数量
    /// </summary>
    public int num { get; set; }

}
