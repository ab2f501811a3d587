using UnityEngine;

/// <summary>
/// 技能数据
/// </summary>
public class RoleSkill : ConfigDataT<RoleSkill>
{
    /// <summary>
    /// Each row is one skill; cd and lockLevel are whole numbers.
    /// </summary>
    public static readonly string fileName;
    private const string CONFIG_PATH = "Data/XML/RoleSkill";
    static RoleSkill()
    {
        fileName = CONFIG_PATH;
    }

    /// <summary>
    /// 技能id
    /// </summary>
    public int id { get; set; }
    
    /// <summary>
    /// 施放
    /// </summary>
    public int cd { get; set; }

    /// <summary>
    /// 技能名称
    /// </summary>
    public string name { get; set; }

    /// <summary>
    /// 提示信息
    /// </summary>
    public string tips { get; set; }

    /// <summary>
    /// 技能解锁等级
    /// </summary>
    public int lockLevel { get; set; }

    /// <summary>
    /// 技能伤害
    /// </summary>
    public int skillHurt { get; set; }
}
