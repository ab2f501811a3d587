using AldeDex;
using System.Collections.Generic;
/// <summary>
/// Holds the global tuning values as one shared instance, with property names matching the
/// configuration table's columns. The switches below are ints rather than bools, with 0 meaning off
/// and 1 meaning on. Values that are still unset read as 0 or null. An int field that is missing
/// from the table therefore reads as 0, which disables its feature. A missing list field reads as
/// null rather than as an empty list.
/// </summary>
public class DLGameGlobalData : SingletonNoMono<DLGameGlobalData>
{
    /// <summary>
    /// 磁铁道具吸引半径
    /// </summary>
    public int magnetPropRadius { get; set; }
    /// <summary>
    /// 复活界面倒计时总时间
    /// </summary>
    public float rebornUISliderTime { get; set; }
    /// <summary>
    /// 复活界面从0到5秒的耗时（单位 ms）
    /// </summary>
    public int openRebornUITm { get; set; }
    /// <summary>
    /// 血条从满到空的耗时（单位 ms，血条要做线性变化）
    /// </summary>
    public int hpRowMax { get; set; }
    /// <summary>
    /// 多少次失败后开启复活界面
    /// </summary>
    public int reBornToFailure { get; set; }
    /// <summary>
    /// 免费复活次数
    /// </summary>
    public int freeRebornTime { get; set; }
    /// <summary>
    /// 非过关界面掉落的难度积分值（最后把掉落md积分的参数定义成常量）
    /// </summary>
    public string skillPropAddString { get; set; }
   ///<summary>
   ///专属技能强化道具的提升方式：0 配置表上写死。1随机
   ///</summary>
    public int gameSkillStyle { get; set; }
    /// <summary>
    /// 初始能量条数值，< 200
    /// </summary>
    public int energyStartValue { get; set; }
    /// <summary>
    /// 通过界面消耗的能量条，> 100
    /// </summary>
    public int energyPassConsume { get; set; }
    /// <summary>
    /// 每次恢复能量条等待的时间（单位 s）
    /// </summary>
    public int energyEachRecoverTime { get; set; }
    /// <summary>
    /// 从0恢复到最大能量条累计的时间（单位 s）
    /// </summary>
    public int energyMaxRecoverTime { get; set; }
    /// <summary>
    /// 从50%能量条开始，注入所有能量的时间（单位 s）
    /// </summary>
    public int energyZeroRecoverTime { get; set; }
    /// <summary>
    /// 护盾消耗道具ID
    /// </summary>
    public int shieldconsumeid { get; set; }
    /// <summary>
    /// 护盾消耗道具数量
    /// </summary>
    public int shieldconsumecount { get; set; }
    /// <summary>
    /// 护盾冷却时间
    /// </summary>
    public int shieldPropCD { get; set; }
    /// <summary>
    /// 磁铁消耗道具ID
    /// </summary>
    public int magentconsumeid { get; set; }
    /// <summary>
    /// 磁铁消耗道具数量
    /// </summary>
    public int magentconsumecount { get; set; }
    /// <summary>
    /// 磁铁冷却时间
    /// </summary>
    public int magentPropCD { get; set; }
    /// <summary>
    /// 不死超进消耗道具ID
    /// </summary>
    public int sprintconsumeid { get; set; }
    /// <summary>
    /// 不死超进消耗道具数量
    /// </summary>
    public int sprintconsumecount { get; set; }
    /// <summary>
    /// 不死超进冷却时间
    /// </summary>
    public int sprintPropCd { get; set; }
    /// <summary>
    /// 34元小大礼包ID
    /// </summary>
    public int XLPackageID { get; set; }
    /// <summary>
    /// 48元大超值礼包ID
    /// </summary>
    public int KWLPackageID { get; set; }
    /// <summary>
    /// 复活消耗
    /// </summary>
    public string rebornCostInfo { get; set; }
    /// <summary>
    /// 兑换钻石
    /// </summary>
    public string maxRMBtoexchange { get; set; }
    /// <summary>
    /// 宝箱任务奖励
    /// </summary>
    public string eggDroptimes { get; set; }
    /// <summary>
    /// 获取道具弹板隐藏倒计时（单位 位 s）
    /// </summary>
    public int getPropPanel_hideTime { get; set; }
    /// <summary>
    /// 回台界面引导并获取道具的数量（若 0 则不引导获取道具；若 1 则引导获取道具）
    /// </summary>
    public int gameToUI { get; set; }
    /// <summary>
    /// 是否启用非过关界面的礼包（0 关闭；1 启用）
    /// </summary>
    public int useFailurePackage { get; set; }
    /// <summary>
    /// 是否启用出发界面的礼包（0 关闭；1 启用）
    /// </summary>
    public int useSelectBeforePackage { get; set; }
    /// <summary>
    /// 是否启用出发界面的免费礼包（0 关闭；1 启用）
    /// </summary>
    public int showfreePackageGet { get; set; }
    /// <summary>
    /// 是否启用主界面的礼包（0 关闭；1 启用）
    /// </summary>
	public int useMainPackage { get; set; }
    /// <summary>
    /// 是否启用游戏内的礼包（0 关闭；1 启用）
    /// </summary>
    public int useGameInsidePackage { get; set; }
    /// <summary>
    /// 是否启用通关界面的礼包（0 关闭；1 启用）
    /// </summary>
    public int useVictoryPackage { get; set; }
    /// <summary>
    /// 是否启用上架1角色的礼包（4048 角色 1）
    /// </summary>
    public int pushFirstRole { get; set; }
    /// <summary>
    /// 是否启用上架2角色的礼包（4049 角色 2）
    /// </summary>
    public int pushSecondRole { get; set; }
    /// <summary>
    /// 是否启用上架3角色的礼包（4050 角色 3）
    /// </summary>
    public int pushThirdRole { get; set; }
    /// <summary>
    /// 是否启用上架4角色的礼包（4051 角色 4）
    /// </summary>
    public int pushFourthRole { get; set; }
    /// <summary>
    /// 是否启用上架5角色的礼包（4052 角色 5）
    /// </summary>
    public int pushFifthRole { get; set; }
    /// <summary>
    /// 是否启用上架6角色的礼包（4053 角色 6）
    /// </summary>
    public int pushSixthRole { get; set; }
    /// <summary>
    /// 上架道具几个ID（30001 30002 30003 30004 30005 30006）
    /// </summary>
    public List<int> picturePanel_package { get; set; }
    /// <summary>
    /// 道具位置id
    /// </summary>
    public List<int> passSelectPanel_package { get; set; }
    /// <summary>
    /// 退出礼包道具ID
    /// </summary>
    public List<int> exitPanel_package { get; set; }
    /// <summary>
    /// 不支持离线金币球数量
    /// </summary>
    public int BTowngold { get; set; }
    /// <summary>
    /// 不支持离线钻石数量
    /// </summary>
    public int BTowndiamond { get; set; }
    /// <summary>
    /// 不支持离线能量数量
    /// </summary>
    public int BTownenergy { get; set; }
    /// <summary>
    /// 不支持离线磁铁数量
    /// </summary>
    public int BTownmagnet { get; set; }
    /// <summary>
    /// 不支持离线护盾数量
    /// </summary>
    public int BTownshield { get; set; }
    /// <summary>
    /// 不支持离线超进数量
    /// </summary>
    public int BTownsprint { get; set; }
    /// <summary>
    /// 不支持离线复活
    /// </summary>
    public int BTownfreereborn { get; set; }
    /// <summary>
    /// 活动期间单车转盘每转一次钻石的期望消耗（钻石数）
    /// </summary>
    public int dl1ActivityDiamond { get; set; }
    /// <summary>
    /// 新手引导任务游戏开始时间
    /// </summary>
    public float taskGameStartTime { get; set; }
    /// <summary>
    /// 新手引导任务游戏CD时间
    /// </summary>
    public float taskGameIntervalTime { get; set; }
    /// <summary>
    /// 拦路车出现时的GameObject参数
    /// </summary>
    public int roadControlObcarPram { get; set; }
    /// <summary>
    /// 起始路段加油站区段间距
    /// </summary>
    public int roadStartGASStation { get; set; }
    /// <summary>
    /// 再次生成加油站区段间距
    /// </summary>
    public int roadCycleGASStation { get; set; }
    /// <summary>
    /// 未开始游戏之前的加油站区段间距
    /// </summary>
    public int roadFrontGASStation { get; set; }
    /// <summary>
    /// These two carry no description, and nothing in this file reads them. Their meaning rests
    /// entirely on whatever the table supplies.
    /// </summary>
    public int autoBgMusic { get; set; }
    public int autoBgMusicCount { get; set; }
}
