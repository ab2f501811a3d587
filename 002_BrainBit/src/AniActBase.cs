/// <summary>
/// 主角动作栏
/// </summary>
using System.Collections.Generic;
using UnityEngine;

public class AniActBase : AniBase //动作类
{
    protected string ActionUseName;    //可动作替换的名称
    protected Animation ColliderAni;
    /// <summary>
    /// Seconds of fixed-step idle before the first scripted action after StartAni; it is static, so
    /// every subclass shares it.
    /// </summary>
    protected static float StartIdleTime = 0.5f; //初始化的等待时间
    /// <summary>
    /// Default time limit set before each action; moving actions never add to curRobotIdleTime, so
    /// they end by distance instead.
    /// </summary>
    protected static float MaxTime = 10f;  //循环最大计时
    /// <summary>
    /// Default limit on the squared offset, which equals 20 units; it matters only for actions that
    /// both move and count time.
    /// </summary>
    protected static float MaxDic = 400.0f;    //循环最大移动距离
    protected const string ColliderName = "Collider";
    protected const string ActionLeftKeyName = "Left";  //定义机器人向后动作的关键字
    protected const string ActionRightKeyName = "Right";    //定义机器人向前动作的关键
    protected const string ActionJumpKeyName = "Jump";  //定义机器人跳跃动作的关键

    protected string ActionLeftName; //定义机器人向后动作的关键字
    protected string ActionRightName;   //定义机器人向前动作的关键
    protected string ActionJumpName;   //定义机器人跳跃动作
    protected string ActionBackName;    //定义机器人动作
    protected string ActionForwardName; //定义机器人动作

    [HideInInspector]
    public Robot2Behaviour mRobotBehaviour;
    [HideInInspector]
    public Robot2Behaviour curRobotBehaviour;
    protected bool DieFlag;
    protected float m_fDieSpeed;
    public float LRSpeed = 3.0f;//机器人横向移动的速度
    public float BFSpeed = 3.0f;    //机器人前后移动的速度
    public float DieSpeed = 1.5f;     //机器人的死亡移动速度
    protected Vector3 mDieDir;  //机器人的死亡移动方向
    protected Vector3 RobotTargetOffV3; //目标偏移距离,全部的偏移量
    /// <summary>
    /// Offset added up by MoveOffset since the current action began; UpdateRule compares its
    /// squared length with RobotMoveSqr.
    /// </summary>
    protected Vector3 curRobot2V3Offset;    //当前容器偏移量

    protected float RobotMoveSqr;   //移动的平方
    protected float curRobotIdleTime;   //等待时间
    protected float RobotIdleTime;  //等待时间

    /// <summary>
    /// Index into RobotListAction of the next action to start.
    /// </summary>
    protected int curid;//当前动作的规则ID

    protected List<RobotAction> RobotListAction;    //机器人的动作库

    public override void Init()
    {
        base.Init();
        curid = 0;  //当前动作的规则ID
        RobotMoveSqr = 0.0f;
        RobotIdleTime = 0.0f;
        curRobotIdleTime = 0.0f;
        curRobot2V3Offset = Vector3.zero;
        DieFlag = false;
        m_fDieSpeed = 0.0f;

        // Expects the hierarchy first child, then Collider, then its first child holding an
        // Animation; a missing node makes Find return null and the GetComponent call throw.
        ColliderAni = transform.GetChild(0).Find(ColliderName).GetChild(0).GetComponent<Animation>();

        // Clips are matched by substring in this order, so a name containing both Idle and Left
        // counts as idle; the Left clip also serves backward moves and the Right clip forward
        // moves.
        foreach (AnimationState ag in ColliderAni)
        {
            if (ag.name.Contains(IdleKeyName))
            {
                IdleName = ag.name;
            }
            else if (ag.name.Contains(ActionLeftKeyName))
            {
                ActionLeftName = ag.name;
                ActionBackName = ag.name;
            }
            else if (ag.name.Contains(ActionRightKeyName))
            {
                ActionRightName = ag.name;
                ActionForwardName = ag.name;
            }
            else if (ag.name.Contains(ActionJumpKeyName))
            {
                ActionJumpName = ag.name;
            }
        }

        // CompleteOthers queues the idle clip to start after the clips already playing finish,
        // rather than cutting them off.
        ColliderAni.PlayQueued(IdleName, QueueMode.CompleteOthers);

        transform.GetChild(0).localEulerAngles = Vector3.zero;
    }

    /// <summary>
    /// 重置动作为关.
    /// </summary>
    public override void ResetBaseData(int baseData)
    {
        base.ResetBaseData(baseData);
        // Loads this unit's action list from the editor table, keyed by the number as text; the
        // list needs at least one entry before UpdateBehaviour runs, since UpdateRule indexes it
        // and uses its count as a modulus.
        RobotListAction = CfgCollectorManager.Instance.pUnitRobotEditor[baseData.ToString()];

    }

    public override void StartAni()
    {
        base.StartAni();
        mRobotBehaviour = Robot2Behaviour.Idle;
        // With both counters at zero, this 0.5 s idle limit means the first scripted action is
        // read after about 50 idle updates.
        RobotIdleTime = StartIdleTime;
    }

    /// <summary>
    /// 更改逻辑.
    /// </summary>
    private void UpdateRule()
    {
        // An action ends when its offset passes the distance limit or its counted time passes the
        // time limit; both counters then restart and the next list entry is read, wrapping to the
        // first after the last.
        if (curRobot2V3Offset.sqrMagnitude > RobotMoveSqr || curRobotIdleTime > RobotIdleTime)
        {   //控制时间的.
            curRobot2V3Offset = Vector3.zero;
            curRobotIdleTime = 0.0f;

            // Both limits go back to their defaults, and the case below replaces only the limit
            // that fits the action type.
            RobotMoveSqr = MaxDic;
            RobotIdleTime = MaxTime;
            // Type and Parameter are integer text, and int.Parse throws on anything else. Example:
            // Type 1 with Parameter 3 gives Left with RobotMoveSqr 9; at LRSpeed 3 each update
            // moves 0.03 units, so the move lasts about 100 updates.
            int curDis = int.Parse(RobotListAction[curid].Parameter);    //匹配数据
            switch (int.Parse(RobotListAction[curid].Type))
            {
                case 0:

                    mRobotBehaviour = Robot2Behaviour.Idle; //移动距离0
                    RobotIdleTime = curDis;
                    break;
                case 1:
                    mRobotBehaviour = Robot2Behaviour.Left; //向左移动
                    RobotMoveSqr = (float)curDis * curDis;
                    break;
                case 2:
                    mRobotBehaviour = Robot2Behaviour.Right;//向右移动
                    RobotMoveSqr = (float)curDis * curDis;
                    break;
                case 3:
                    mRobotBehaviour = Robot2Behaviour.Jump; //原地跳跃
                    RobotIdleTime = curDis;
                    break;
                case 4:
                    mRobotBehaviour = Robot2Behaviour.JumpLeft; //向左跳跃
                    RobotIdleTime = curDis;
                    break;
                case 5:
                    mRobotBehaviour = Robot2Behaviour.JumpRight;//向右跳跃
                    RobotIdleTime = curDis;
                    break;
                case 6:
                    mRobotBehaviour = Robot2Behaviour.Back; //向后移动
                    RobotMoveSqr = (float)curDis * curDis;
                    break;
                case 7:
                    mRobotBehaviour = Robot2Behaviour.Forward;  //向前移动
                    RobotMoveSqr = (float)curDis * curDis;
                    break;
                // An unknown type keeps the previous behaviour but with the default limits, and
                // the index still advances.
                default:
                    break;
            }
            curid = (curid + 1) % (RobotListAction.Count);
        }
    }

    public override void UpdateBehaviour(float deltaTime, Vector3 pos, int state, int section)
    {
        base.UpdateBehaviour(deltaTime, pos, state, section);
        // Bit 8 of state is tested; while it is set, neither dying nor scripted actions advance.
        if ((((state >> 8) & 1) == 1)) return; //如果时暂停状态就退出

        if (DieFlag)
        {
            // The step grows by 0.2 on each update, so the fall speeds up linearly; Translate
            // moves in local space along the tilt held in mDieDir.
            m_fDieSpeed += 0.2f;
            transform.Translate(Quaternion.Euler(mDieDir) * Vector3.forward * m_fDieSpeed * DieSpeed);

            transform.GetChild(0).Rotate(Vector3.up * 10f);
            // Once the object is more than 100 units from pos it is deactivated; the early return
            // keeps scripted actions from running while it is dying.
            if (Vector3.Distance(pos, transform.position) > 100)
            {
                gameObject.SetActive(false);
            }

            return;
        }

        // Runs before the switch so that a finished action is replaced within the same update.
        UpdateRule();       //计算条件

        switch (mRobotBehaviour)
        {
            case Robot2Behaviour.None:
                break;
            case Robot2Behaviour.Idle:
                // curRobotBehaviour remembers the clip last queued, so each case queues its clip
                // only on the first update of a new behaviour rather than on every call.
                if (curRobotBehaviour != Robot2Behaviour.Idle)
                {
                    curRobotBehaviour = Robot2Behaviour.Idle;
                    ColliderAni.PlayQueued(IdleName, QueueMode.CompleteOthers);
                }
                // Only the idle and jump cases count time; the moving cases count distance through
                // MoveOffset.
                curRobotIdleTime += FIXDEATTIME;
                break;
            case Robot2Behaviour.Left:
                if (curRobotBehaviour != Robot2Behaviour.Left)
                {
                    curRobotBehaviour = Robot2Behaviour.Left;
                    ColliderAni.PlayQueued(ActionLeftName, QueueMode.CompleteOthers);
                }
                MoveOffset(Vector3.left, LRSpeed);
                break;
            case Robot2Behaviour.Right:
                if (curRobotBehaviour != Robot2Behaviour.Right)
                {
                    curRobotBehaviour = Robot2Behaviour.Right;
                    ColliderAni.PlayQueued(ActionRightName, QueueMode.CompleteOthers);
                }
                MoveOffset(Vector3.right, LRSpeed);
                break;
            case Robot2Behaviour.Jump:
                if (curRobotBehaviour != Robot2Behaviour.Jump)
                {
                    curRobotBehaviour = Robot2Behaviour.Jump;
                    ColliderAni.PlayQueued(ActionJumpName, QueueMode.CompleteOthers);
                }
                curRobotIdleTime += FIXDEATTIME;
                break;
            // The three jump variants share one clip; sideways jumps both move and count time, so
            // they end at whichever limit comes first.
            case Robot2Behaviour.JumpLeft:
                if (curRobotBehaviour != Robot2Behaviour.JumpLeft)
                {
                    curRobotBehaviour = Robot2Behaviour.JumpLeft;
                    ColliderAni.PlayQueued(ActionJumpName, QueueMode.CompleteOthers);
                }
                MoveOffset(Vector3.left, LRSpeed);
                curRobotIdleTime += FIXDEATTIME;
                break;
            case Robot2Behaviour.JumpRight:
                if (curRobotBehaviour != Robot2Behaviour.JumpRight)
                {
                    curRobotBehaviour = Robot2Behaviour.JumpRight;
                    ColliderAni.PlayQueued(ActionJumpName, QueueMode.CompleteOthers);
                }
                MoveOffset(Vector3.right, LRSpeed);
                curRobotIdleTime += FIXDEATTIME;
                break;
            case Robot2Behaviour.Back:
                if (curRobotBehaviour != Robot2Behaviour.Back)
                {
                    curRobotBehaviour = Robot2Behaviour.Back;
                    ColliderAni.PlayQueued(ActionBackName, QueueMode.CompleteOthers);
                }
                MoveOffset(Vector3.back, BFSpeed);
                break;
            case Robot2Behaviour.Forward:
                if (curRobotBehaviour != Robot2Behaviour.Forward)
                {
                    curRobotBehaviour = Robot2Behaviour.Forward;
                    ColliderAni.PlayQueued(ActionForwardName, QueueMode.CompleteOthers);
                }
                MoveOffset(Vector3.forward, BFSpeed);
                break;
        }
    }

    public override void SetRobotBehaviour(Robot2Behaviour RBehaviour)
    {
        base.SetRobotBehaviour(RBehaviour);
    }

    private void MoveOffset(Vector3 Dir, float speed)
    {
        // The direction is rotated by the facing captured in Init. With t at 0.01, Lerp from zero
        // only scales, so each update moves speed × 0.01 units, for example 0.03 at speed 3.
        RobotTargetOffV3 = targetQuaternion * Dir * speed;
        Vector3 temp = Vector3.Lerp(Vector3.zero, RobotTargetOffV3, FIXDEATTIME);
        // The same step is added to the offset so that UpdateRule can see how far the current
        // action has gone.
        curRobot2V3Offset += temp;
        transform.position += temp;
    }
}
