/*
 * Role configuration row covering names, unlock cost, poster and voice lines, hit points, level
 * caps, per-level tables and skill details. Several values that read as numbers are kept as
 * strings, such as costValue and the entries of upLevelCost, so callers must parse them.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class RCRoleInfoData : ConfigDataT<RCRoleInfoData>
{
    public static readonly string fileName;
    static RCRoleInfoData() { fileName = "Data/XML/RCXML/RCRoleInfoData"; }
    #region 属性
    public int id { get; set; }  //角色索引
    public string nameId { get; set; }
    public string contentId { get; set; } //描述
    public int giftid { get; set; }  //道具索引，对应通过解锁的道具
    public int searchId { get; set; }  //角色搜索ID
    public string costHint { get; set; } //消耗提示
    public int costType { get; set; } //解锁类型
    public string costTypeName { get; set; } //解锁类型图标名
    public string costValue { get; set; } //解锁需要消耗
    public string posterImg { get; set; } //角色海报
    /// <summary>
    /// audio holds several clip names, while the good and bad clips are single strings in pairs.
    /// </summary>
    public List<string> audio { get; set; } //角色听到的声音内容
    public string badAudio1 { get; set; }  //分值差的声音
    public string badAudio2 { get; set; }  //分值差的另一个声音
    public string goodAudio1 { get; set; } //分值好的声音
    public string goodAudio2 { get; set; } //分值好的另一个声音
    public int maxHp { get; set; }    //初始血量
    public int roleMaxLevel { get; set; } //最高不允许超过此等级
    public int bufferType { get; set; }  //buffer类型,暂不用
    public int getSkillLevel { get; set; }  //技能解锁等级
    /// <summary>
    /// The per-level tables are dictionaries keyed by integers, so reading a level that is missing
    /// from a table with the indexer raises KeyNotFoundException.
    /// </summary>
    public Dictionary<int, int> rankHp { get; set; } //每一个等级的血量值
    public Dictionary<int, float> rankBuffer { get; set; }  //每一个等级的buffer值,暂不用
    public Dictionary<int, string> upLevelCost { get; set; }  //升级消耗
    public Dictionary<int, string> upLevelImg { get; set; }   //升级显示的图片
    public int skillType { get; set; }   //角色技能类型,暂不用
    public Dictionary<int, float> skillTime { get; set; }  //技能作用时间
    public int skillCD { get; set; } //技能cd
    public string skillNameImg { get; set; } //技能图标
    public string skillImg { get; set; }  //技能模型
    public string skillContent { get; set; }  //技能描述
    public string upRoleName { get; set; }  //升级时名字
    public string pTrialImg { get; set; }  //试用图片
    public string pGameBeginAudio { get; set; } //开局播放声音
    public int pToolid { get; set; } //职业道具ID
    #endregion
}
