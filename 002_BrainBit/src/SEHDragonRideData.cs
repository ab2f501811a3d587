using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 龙大招时数据。
/// </summary>
public class SEHDragonRideData : ConfigDataT<SEHDragonRideData>
{
    /// <summary>
    /// This table holds the dragon's stats while riding; skill fields are dictionaries keyed by
    /// level.
    /// </summary>
    public static readonly string fileName;
    static SEHDragonRideData()
    {
        fileName = "Data/XML/SEH/SEHDragonRideData";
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
    /// 普通攻击伤害加成等级与数值
    /// </summary>
    public Dictionary<int, int> pAtkHitLvl { get; set; }

    /// <summary>
    /// 普通攻击能量消耗等级与数值
    /// </summary>
    public Dictionary<int, int> pAtkCostEnergyLvl { get; set; }

    /// <summary>
    /// 水箭1冲击等级与数值
    /// </summary>
    public Dictionary<int, float> pRunEftTotalLvl { get; set; }

    /// <summary>
    /// 水箭1消耗能量等级
    /// </summary>
    public Dictionary<int, int> pRunCostEnergyLvl { get; set; }

    /// <summary>
    /// 水箭1冷却时间等级
    /// </summary>
    public Dictionary<int, float> pRunColdTotalLvl { get; set; }

    /// <summary>
    /// 水箭2冲击等级与数值
    /// </summary>
    public Dictionary<int, float> pRoraEftTotalLvl { get; set; }

    /// <summary>
    /// 水箭2消耗能量等级
    /// </summary>
    public Dictionary<int, int> pRoraCostEnergyLvl { get; set; }

    /// <summary>
    /// 水箭2冷却时间等级
    /// </summary>
    public Dictionary<int, float> pRoraColdTotalLvl { get; set; }

    /// <summary>
    /// 龙尾等级与伤害
    /// </summary>
    public Dictionary<int, int> pTailHitLvl { get; set; }

    /// <summary>
    /// 消耗能量等级
    /// </summary>
    public Dictionary<int, int> pTailCostEnergyLvl { get; set; }

    /// <summary>
    /// 冷却时间等级
    /// </summary>
    public Dictionary<int, int> pTailColdTotalLvl { get; set; }

    /// <summary>
    /// 霸王的伤害等级
    /// </summary>
    public Dictionary<int, int> pViolentHitVal { get; set; }

    /// <summary>
    /// 霸王冲击等级
    /// </summary>
    public Dictionary<int, float> pViolentEftTotalLvl { get; set; }

    /// <summary>
    /// 霸王消耗能量等级
    /// </summary>
    public Dictionary<int, int> pViolentCostEnergyLvl { get; set; }

    /// <summary>
    /// 霸王冷却时间等级
    /// </summary>
    public Dictionary<int, float> pViolentColdTotalLvl { get; set; }
}
