using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 角色数据。
/// </summary>
public class RoleData : ConfigDataT<RoleData>
{
    /// <summary>
    /// Each row defines one role; skillList and skillLockGrade are meant to line up index by index.
    /// </summary>
    public static readonly string fileName;
    private const string CONFIG_PATH = "Data/XML/RoleData";
    static RoleData()
    {
        fileName = CONFIG_PATH;
    }

    /// <summary>
    /// 角色的 id，全局唯一标识此角色。
    /// </summary>
    public int id { get; set; }

    /// <summary>
    /// 角色角色名字。
    /// </summary>
    public string name { get; set; }

    /// <summary>
    /// 技能列表
    /// </summary>
    public List<int> skillList { get; set; }

    /// <summary>
    /// 技能升级所需宠物等级
    /// </summary>
    public List<int> skillLockGrade { get; set; }

    /// <summary>
    /// 花费物体类型
    /// </summary>
    public int costType { get; set; }

    /// <summary>
    /// 花费物体数量
    /// </summary>
    public int costValue { get; set; }

    /// <summary>
    /// 最大等级
    /// </summary>
    public int maxGrde { get; set; }

    /// <summary>
    /// 变身角色源ID。
    /// </summary>
    public int changerId { get; set; }

    /// <summary>
    /// 对应角色碰撞之后受到伤害的倍数
    /// </summary>
    public float multiple { get; set; }

    /// <summary>
    /// Y轴方向各次力度
    /// </summary>
    public Dictionary<int, float> jumpCountY { get; set; }

    /// <summary>
    /// 对应动作音效
    /// </summary>
    public Dictionary<string, string> audio { get; set; }

    /// <summary>
    /// 释放特效
    /// </summary>
    public Dictionary<string, string> effect { get; set; }

    /// <summary>
    /// unLock is read straight from the table, so it shows the starting unlock state, not the
    /// player's progress.
    /// </summary>
    public bool unLock { get; set; }

    /// <summary>
    /// 最大散热值
    /// </summary>
    public int maxHp { get; set; }

    /// <summary>
    /// 散热随得分增加比
    /// </summary>
    public float scoreAdd { get; set; }

    /// <summary>
    /// 吉尼汤随得分增加比
    /// </summary>
    public float goldAdd { get; set; }

    /// <summary>
    /// 空中最大攻击次数
    /// </summary>
    public int jumpAttackCount { get; set; }

    /// <summary>
    /// 地面最大攻击次数
    /// </summary>
    public int groundAtkCount { get; set; }

    /// <summary>
    /// 重力
    /// </summary>
    public int gravity { get; set; }

    /// <summary>
    /// 角色基础攻击伤害
    /// </summary>
    public int atk { get; set; }

    /// <summary>
    /// 角色行走时身体特效和声音（1：左手特效 2：右脚特效 3：左脚特效 4：声音）
    /// </summary>
    public Dictionary<int, string> selfhoodSound { get; set; }

    /// <summary>
    /// 角色变身特效
    /// </summary>
    public Dictionary<string, string> uiEffectNode { get; set; }

    /// <summary>
    /// 对应宠物空闲时间道具
    /// </summary>
    public List<int> spillGiftId { get; set; }
}
