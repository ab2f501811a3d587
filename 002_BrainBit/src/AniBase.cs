/// <summary>
/// 动画脚本的基类.
/// </summary>
using System;
using UnityEngine;

public class AniBase : MonoBehaviour 
{
    /// <summary>
    /// SwitchBehaviour writes mBehaviour, while both GetBehaviour overloads read curBehaviour;
    /// nothing in this class copies one into the other.
    /// </summary>
    [HideInInspector]
    public MonsterBehaviour curBehaviour;   //当前的状态
    /// <summary>
    /// Requested state, starting as Stand, set by SwitchBehaviour and read by subclasses such as
    /// AniAi.
    /// </summary>
    [HideInInspector]
    public MonsterBehaviour mBehaviour = MonsterBehaviour.Stand;

    protected const string IdleKeyName = "Idle";    //等待或者状态的关键字
    protected string IdleName;  //初始化的待机的名称

    protected Transform effectTf;      //粒子效果.
    protected const string EffectPath = "EffectAnimation";   //拖尾的便利

    /// <summary>
    /// Fixed per-update step shared as a static by all subclasses; they add it to timers and pass
    /// it as a Lerp factor, so each update moves velocity × 0.01.
    /// </summary>
    protected static float FIXDEATTIME = 0.01f; 

    protected Vector3 targetOff;  //目标偏移距离
    protected Vector3 targetOffV3;  //目标偏移距离,全部的偏移量

    /// <summary>
    /// Captured from transform.rotation in Init; subclasses rotate their movement direction by it,
    /// so they rely on base.Init having run.
    /// </summary>
    protected Quaternion targetQuaternion;   //目标的朝向.
    
    protected PropType Type;        //物体的类型

    public bool UseSpeedCoefficient;    //是否使用速度系数.

    /// <summary>
    /// 初始化为否找到轨道.
    /// </summary>
    public virtual void Init() 
    {
        targetQuaternion = transform.rotation;  //设置方向
    }

    public virtual void InitType(PropType type)
    {
        Type = type;
    }

    public float GetFixedTime()
    {
        return FIXDEATTIME;
    }

    /// <summary>
    /// 重置动作为关.
    /// </summary>
    public virtual void ResetBaseData(int baseData) { }

    /// <summary>
    /// 启动动作.
    /// </summary>
    public virtual void StartAni() { }

    /// <summary>
    /// 激活动作.
    /// </summary>
    public virtual void ActionAni() { }

    public virtual void ActionAni(float time) { }

    /// <summary>
    /// 受到伤害.
    /// </summary>
    public virtual void Damage(float damage) { }

    /// <summary>
    /// 对飞机碰撞的时候的伤害.
    /// </summary>
    public virtual float ExplosionEnergy()
    {
        // Default collision damage is zero; AniBullet returns its DamageValue instead.
        return 0;
    }

    /// <summary>
    /// 设置对应的目标点添加的列表点.
    /// </summary>
    public virtual void SetTargetPos(Vector3 pos) { }

    /// <summary>
    /// 名称ID.
    /// </summary>
    protected string NameID;

    public virtual void SetNameID(string id)
    {
        NameID = id;
    }
    /// <summary>
    /// 修改状态转换.
    /// </summary>
    /// <param name="MBehaviour"></param>
    public virtual void SwitchBehaviour(MonsterBehaviour MBehaviour) 
    {
        mBehaviour = MBehaviour;
    }

    public virtual MonsterBehaviour GetBehaviour()
    {
        return curBehaviour;
    }

    public virtual bool GetBehaviour(MonsterBehaviour MBehaviour)
    {
        return curBehaviour == MBehaviour;
    }

    public virtual void SetRobotBehaviour(Robot2Behaviour RBehaviour) { }

    /// <summary>
    /// 基础状态逻辑.
    /// </summary>
    public virtual void UpdateBehaviour() { }
    /// <summary>
    /// Every UpdateBehaviour overload does nothing here; each subclass overrides the overload it
    /// expects to be called with.
    /// </summary>
    public virtual void UpdateBehaviour(int state) { }
    public virtual void UpdateBehaviour(Vector3 pos, int state) { }

    /// <summary>
    /// 替换可换部件.
    /// </summary>
    public virtual void UpdateBehaviour(float deltaTime, Vector3 pos, int state, int section) { }


   /// <summary>
    /// 技能释放完成回调
    /// </summary>
    public virtual void EndAni() { }
}
