using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 角色基础信息
/// </summary>
public class SEHDragonRoleData : ConfigDataT<SEHDragonRoleData>
{
    /// <summary>
    /// These fields repeat the ride table's shared fields, and then add arrow stats; changes must
    /// be kept in step across both classes.
    /// </summary>
    public static readonly string fileName;
    static SEHDragonRoleData()
    {
        fileName = "Data/XML/SEH/SEHDragonRoleData";
    }

    /// <summary>
    /// id
    /// </summary>
    public int id { get; set; }

    /// <summary>
    /// 血量等级
    /// </summary>
    public Dictionary<int, int> pHpLvl { get; set; }

    /// <summary>
    /// 攻击等级
    /// </summary>
    public Dictionary<int, int> pBaseHitLvl { get; set; }

    /// <summary>
    /// 饥饿总值
    /// </summary>
    public int pHungerTotal { get; set; }

    /// <summary>
    /// 能量总值
    /// </summary>
    public int pEnergyTotal { get; set; }

    /// <summary>
    /// 回血值
    /// </summary>
    public float pHpResVal { get; set; }

    /// <summary>
    /// 回血值触发时间
    /// </summary>
    public float pHpResTime { get; set; }

    /// <summary>
    /// 饥饿扣除
    /// </summary>
    public float pHungerCostVal { get; set; }

    /// <summary>
    /// 飞行饥饿时间
    /// </summary>
    public float pHungerTime { get; set; }

    /// <summary>
    /// 散热扣除
    /// </summary>
    public float pHpCostVal { get; set; }

    /// <summary>
    /// 散热扣除时间
    /// </summary>
    public float pHpCostTime { get; set; }

    /// <summary>
    /// 能量扣除
    /// </summary>
    public float pEnergyResVal { get; set; }

    /// <summary>
    /// 能量触发时间
    /// </summary>
    public float pEnergyTime { get; set; }

    /// <summary>
    /// 普通箭伤害等级
    /// </summary>
    public Dictionary<int, int> pArrowHitLvl { get; set; }

    /// <summary>
    /// 普通箭消耗等级
    /// </summary>
    public Dictionary<int, int> pArrowCostEnergyLvl { get; set; }

    /// <summary>
    /// 普通箭冷却等级
    /// </summary>
    public Dictionary<int, int> pArrowColdLvl { get; set; }

    /// <summary>
    /// 普通攻击伤害等级
    /// </summary>
    public Dictionary<int, int> pAtkHitLvl { get; set; }

    /// <summary>
    /// 普通攻击消耗等级
    /// </summary>
    public Dictionary<int, int> pAtkCostEnergyLvl { get; set; }
}
