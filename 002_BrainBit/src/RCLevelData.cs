/*
 * Level configuration row holding star score thresholds, a trial role, a reward map, three image
 * names and progress counters.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class RCLevelData : ConfigDataT<RCLevelData>
{
    public static readonly string fileName;
    static RCLevelData() { fileName = "Data/XML/RCXML/RCLevelData"; }
    #region 属性
    //关卡ID
    public int id { get; set; }
    //星级 key(0,1,2,3) 达到一星完成需要的分值
    public Dictionary<int, int> pScore { get; set; }
    //试用角色
    public int pTrialRole { get; set; }
    //当前关卡
    public int CurLevel { get; set; }
    //奖励
    public Dictionary<int, int> pAward { get; set; }
    //解锁的图片名字
    public string pUnLockImg { get; set; }
    //正常的图片名字
    public string pLockImg { get; set; }
    //当前已经解锁到的关卡图片
    public string pCurMaxImg { get; set; }
    //已经通关的进度
    public int ispass { get; set; }
    /// <summary>
    /// Both counts are set freely; nothing here ties them to the pScore thresholds.
    /// </summary>
    public int StarNum { get; set; }
    public int PassstarNum { get; set; }
    #endregion
}
