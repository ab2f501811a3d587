using UnityEngine;

/// <summary>
/// 存放特效的名字。
/// </summary>
public class EffectNameDef
{
    /// <summary>
	/// 被伤害特效。
    /// 受伤害者跟随的节点：GetMasterNode()
	/// </summary>
	public const string pMonBeHit = "ES_hit";

    /// <summary>
    /// 骑士跑动特效。
    /// 放置在Self节点的特效位置上
    /// </summary>
    public const string pRideRun = "ES_dragon_run_smoke";

    /// <summary>
    /// 人跑动特效
    /// </summary>
    public const string pRoleRun = "RoleRun";

    /// <summary>
    /// 霸王怪叫特效。
    /// 放置在Self节点特效位置上
    /// </summary>
    public const string pRoar = "ES_ground_attack";

    /// <summary>
    /// 龙尾攻击
    /// </summary>
    public const string pTail = "ES_tail";

    /// <summary>
    /// 骑士入水特效。
    /// </summary>
    public const string pRideWater = "RideWater";

    /// <summary>
    /// 人进入水中
    /// </summary>
    public const string pRoleWater = "RoleWater";
   
    /// <summary>
    /// 主角复活特效。
    /// </summary>
    public const string pReborn = "Reborn";

    /// <summary>
    /// 主角集满龙力，升级特效
    /// </summary>
    public const string pLvlUp = "LvlUp";
    
    /// <summary>
    /// 箭的特效 
    /// </summary>
    public const string pArrow = "ES_archery";

}
