/*
 * Adds a timed glide and two-clip animation control to the inherited per-update behaviour. Init
 * records the start position and finds the idle and action clips by name on the first child's
 * Animation. SetDestination then arms a glide that UpdateBehaviour advances on each call, and
 * SetActionState plays one of the two recorded clips.
 */
using System;
using UnityEngine;

/// <summary>
/// 继承自滴血脚本的AI
/// </summary>
public class AniAISSREMove : AniSelfSuckRotEffect
{
    private Vector3 DesV3;          //最终到达目标点
    private Vector3 SrcV3;          //资源点

    private bool moveFlag;          //是否启动移动
    private float curMoveTime;      //当前移动的时间

    private float MoveTime = 0.15f;     //移动时间

    protected Animation NodeAni;
    protected const string Action = "Action";  //动作状态
    protected string ActionName; //动作地址

    public override void Init()
    {
        base.Init();
        SrcV3 = transform.position;
        moveFlag = false;
        curMoveTime = 0;

        NodeAni = transform.GetChild(0).GetComponent<Animation>();
        foreach (AnimationState ag in NodeAni)
        {
            if (ag.name.Contains(IdleKeyName))
            {
                IdleName = ag.name;
            }
            else if (ag.name.Contains(Action))
            {
                ActionName = ag.name;
            }
        }
    }

    public override void UpdateBehaviour(float deltaTime, Vector3 pos, int state, int section) 
    {
        base.UpdateBehaviour(deltaTime, pos, state, section);
        if (moveFlag)
        {
            curMoveTime += FIXDEATTIME;
            // The factor grows by the fixed 0.01 step on each call, so with MoveTime 0.15 the
            // object reaches DesV3 after about 15 updates; Lerp clamps the factor at 1.
            transform.position = Vector3.Lerp(SrcV3, DesV3, curMoveTime / MoveTime);

            // Because the clamped Lerp returns DesV3 exactly, this equality test is what ends the
            // move.
            if (Vector3.Distance(transform.position, DesV3) == 0)
            {
                moveFlag = false;
            }
        }
    }

    public void SetDestination(Vector3 v3)
    {
        DesV3 = v3;
        moveFlag = true;
    }

    /// <summary>
    /// 设置动作和死亡.
    /// </summary>
    public void SetActionState(AniAnimationType aani)
    {
        switch (aani)
        {
            case AniAnimationType.Idle:
                NodeAni.Play(IdleName);
                break;
            case AniAnimationType.Action:
                NodeAni.Play(ActionName);
                break;
        }
    }
}
