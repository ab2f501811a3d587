/*
 * Configuration row for one pet, covering its unlock cost, starting grade, skill table and
 * experience values.
 */
using System.Collections.Generic;

public class PetData : ConfigDataT<PetData>
{
    public static readonly string fileName;
    const string CONFIG_PATH = "Data/XML/PetData";
    static PetData()
    {
        fileName = CONFIG_PATH;
    }
    #region 属性
    public int id { get; set; }
    public string name { get; set; } //名字
    public bool unlock { get; set; } //解锁
    public int costType { get; set; } //解锁类型
    public int costValue { get; set; } //解锁消耗
    public int grade { get; set; } //初始等级
    public string tips { get; set; } //提示语
    /// <summary>
    /// skillLockGrade, skill and exp arrive as integer collections, so any lookup by grade or key
    /// must first check the count or the key.
    /// </summary>
    public List<int> skillLockGrade { get; set; } //技能解锁等级
    public Dictionary<int, int> skill { get; set; } //拥有的技能
    public List<int> exp { get; set; } //升级经验
    public string selfhoodSound { get; set; } //造型声音
    public List<int> spillGiftId { get; set; }
    #endregion
}
