using System.Collections.Generic;

/// <summary>
/// 游戏全局数据配置
/// </summary>
public class GameGlobalData : SingletonNoMono<GameGlobalData>
{
    /// <summary>
    /// 爆翅膀冲刺高度
    /// </summary>
    public float flySprintHeight { get; set; }
    /// <summary>
    /// 爆翅膀冲刺速度
    /// </summary>
    public float flySprintSpeed { get; set; }
    /// <summary>
    /// 爆翅膀弹跳最高时间
    /// </summary>
    public float flyHighestTime { get; set; }
    /// <summary>
    /// 爆翅膀翅膀范围
    /// </summary>
    public float flyWingRange { get; set; }
    /// <summary>
    /// 角色屏幕边界
    /// </summary>
    public int roleScreenEdge { get; set; }
    /// <summary>
    /// 魔法棒道具范围
    /// </summary>
    public float magicwandPropScoperadius { get; set; }
    /// <summary>
    /// 变身卡道具范围
    /// </summary>
    public float transformPropScoperadius { get; set; }
    /// <summary>
    /// 飞行卡道具消失时间
    /// </summary>
    public int flyPropVanishTime { get; set; }
    /// <summary>
    /// 磁力卡消耗
    /// </summary>
    public Dictionary<int, int> magnetPropConsume { get; set; }
    /// <summary>
    /// 角色选择换场时间(UI)
    /// </summary>
    public float roleSelectChangeTimeUI { get; set; }
    /// <summary>
    /// 角色无敌时间
    /// </summary>
    public int roleInvincibleTime { get; set; }
    /// <summary>
    /// 复活报纸UI面板关闭时间
    /// </summary>
    public float resurgenceUiCloseTime { get; set; }
    /// <summary>
    /// 魔法棒道具可移动时间
    /// </summary>
    public float magicwandPropSpeedTime { get; set; }
    /// <summary>
    /// 护盾的cd时间
    /// </summary>
    public float shieldPropCd { get; set; }
    /// <summary>
    /// 磁力的cd时间
    /// </summary>
    public float magnetPropCd { get; set; }
    /// <summary>
    /// 复活时报纸复活关闭时间
    /// </summary>
    public float resurgenceUiClose { get; set; }
    /// <summary>
    /// 能量恢复的时间
    /// </summary>
    public int energyRecoverTime { get; set; }
    /// <summary>
    /// This is a single shared instance with no fileName, unlike the table records around it, so
    /// each field holds one global value.
    /// </summary>
    public int energyStartValue { get; set; }
    /// <summary>
    /// The energy values are ints and take whole numbers only. Some durations in this class are
    /// float and others int, so check the type before entering a fractional value.
    /// </summary>
    public int energyRecoverValue { get; set; }
    public int energyPassConsume { get; set; }
    /// <summary>
    /// unEnergyRecoverValue is a separate field from energyRecoverValue, and each is read on its
    /// own.
    /// </summary>
    public int unEnergyRecoverValue { get; set; }
    /// <summary>
    /// 复活初始化时免费复活次数初始化时间
    /// </summary>
    public int initialFreeResurgenceTime { get; set; }
    /// <summary>
    /// 相同金币消失时间
    /// </summary>
    public float multipleGiftVanishTime { get; set; }
    /// <summary>
    /// 无尽模式解锁关卡
    /// </summary>
    public int endlessModelUnlock { get; set; }
    /// <summary>
    /// 打开复活界面时间
    /// </summary>
    public int openRebornUITm { get; set; }
}
