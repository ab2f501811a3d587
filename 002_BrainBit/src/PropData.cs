/*
 * Configuration row for one prop, covering its flight settings, timing, score and gold rewards,
 * and the output it leaves after hitting an obstacle.
 */
using System.Collections.Generic;

public class PropData : ConfigDataT<PropData>
{
    #region 
    public static readonly string fileName;
    /// <summary>
    /// Resource path assigned inline by the static constructor, which runs before the type is first
    /// used.
    /// </summary>
    static PropData() { fileName = "Data/XML/PropData"; }
    #endregion

    /// <summary>
    /// The parameterless constructor is empty, so all values come from the setters.
    /// </summary>
    public PropData()
    {

    }

    //名字
    public string name { get; set; }

    //类型
    public string type { get; set; }

    //Tip
    public string tips { get; set; }

    //是否是飞行道具
    public bool fly { get; set; }

    //飞行时间
    public int flytime { get; set; }

    //获得该道具奖励积分
    public int getScore { get; set; }

    //道具时间
    public int basisTime { get; set; }

    //获得该道具奖励金币
    public int getGold { get; set; }

    //UI积分
    public int uiScore { get; set; }

    //道具碰到障碍物后产出
    public Dictionary<int, int> hitBarrierOutput { get; set; }

    ///撞上玩家角色的掉落处理
    public string bumpRoleCallBack { get; set; }
    /// <summary>
    /// 道具冒泡提示语
    /// </summary>
    public string propBubble { get; set; }

    /// <summary>
    /// 咨询界面里对应的道具ID
    /// </summary>
    public int searchShopID { get; set; }
}
