using UnityEngine;

/// <summary>
/// 角色属性数据。
/// </summary>
public class RoleAttrData : ConfigDataT<RoleAttrData>
{
    /// <summary>
    /// goldAdd and scoreAdd are floats read as rates, while costID and costValue form one
    /// item-and-count pair.
    /// </summary>
    public static readonly string fileName;
    private const string CONFIG_PATH = "Data/XML/RoleAttrData";
    static RoleAttrData()
    {
        fileName = CONFIG_PATH;
    }

    /// <summary>
    /// 角色 id
    /// </summary>
    public int id { get; set; }

    /// <summary>
    /// 角色名字
    /// </summary>
    public string name { get; set; }

    /// <summary>
    /// 初始血量
    /// </summary>
    public int initialHp { get; set; }

    /// <summary>
    /// 基础攻击
    /// </summary>
    public int atk { get; set; }

    /// <summary>
    /// goldAdd is a float, so fractional bonus rates are allowed.
    /// </summary>
    public float goldAdd { get; set; }

    /// <summary>
    /// scoreAdd is also stored as a float.
    /// </summary>
    public float scoreAdd { get; set; }

    /// <summary>
    /// 花费物体ID
    /// </summary>
    public int costID { get; set; }

    /// <summary>
    /// 花费物体数量
    /// </summary>
    public int costValue { get; set; }
}
