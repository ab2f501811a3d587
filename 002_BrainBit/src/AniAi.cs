/*
 * Moves a chaser forward along its initial facing and retunes its speed according to how far ahead
 * of a tracked position it is on z. In the Run state, each update steps the object, sorts the z
 * gap into bands and reacts only when the band changes. A temporary boost from ChangeSpeedPoint is
 * added on top and expires through UpdateTime, which runs in every state.
 */
using UnityEngine;
/// <summary>
/// 追踪AI脚本.
/// </summary>
public class AniAi : AniBase
{
    /// <summary>
    /// Counts how many times entering the MinDis band has granted the AccSpeed burst.
    /// </summary>
    private int curAccTimes ;
    private float GiveUpJudgmentDistance = 10.0f;   //放弃判定距离
    private float MinJudgmentDistance = 14.0f;   //最小判定距离
    private float RunJudgmentDistance = 16.0f;   //冲刺判定距离
    private float MaxJudgmentDistance = 55.0f;   //最大判定距离
    private float DisappearJudgmentDistance = 300.0f;   //消失判定距离
    private float GiveUpSpeed = 2f;               //放弃加速度
    private float MinSpeed = 4f;                    //匀速
    private float AccSpeed = 100f;                  //加速度
    private int AccMaxTimes = 10;               //最大加速次数

    public float Speed = 10;                    //速度
    private float curSpeed;                     //当前的速度
    #region 速度改变变速
    private float changeSpeed;                  //改变速度
    private float curChangeSpeedTime;           //改变的时间
    private bool changeSpeedflag;               //改变标志
    #endregion

    /// <summary>
    /// 记录当前AI目标的距离.
    /// </summary>
    private enum AIDisType
    {
        None = 0,       //无目标
        GiveUpDis,      //放弃距离
        FlashDis,       //瞬移距离
        MinDis,         //最小注视距离
        RunDis,         //冲刺距离
        MaxDis,         //最大注视距离
        DisappearDis,   //消失距离  
    }
    private AIDisType mAiDisType;   //对面距离应该做什么事情
    private AIDisType curAiDisType;  //当前状态
	
	/// <summary>
    /// 初始化AI测试.
    /// </summary>
    public override void Init()
    {
        base.Init();
        curSpeed = Speed;
        changeSpeed = 0;
        curChangeSpeedTime = 0;
        changeSpeedflag = false;
        curAccTimes = 0;
        mAiDisType = AIDisType.None;
        curAiDisType = AIDisType.None;
    }

    public override void UpdateBehaviour(Vector3 pos, int state) 
    {
        switch (mBehaviour)
        {
            case MonsterBehaviour.None:
                break;
            case MonsterBehaviour.Stand:
                //不移动
                break;
            case MonsterBehaviour.Run:
                // Each update moves (curSpeed + changeSpeed) × 0.01 units; with Speed 10 and no
                // boost, that is 0.1 units.
                targetOffV3 = targetQuaternion * Vector3.forward * (curSpeed + changeSpeed);
                transform.position += Vector3.Lerp(Vector3.zero, targetOffV3, FIXDEATTIME);
                AiDistance(pos);
                break;
            case MonsterBehaviour.Die:
                break;
            default:
                break;
        }
        // The boost timer uses real frame time from Time.deltaTime, unlike the fixed 0.01 step
        // used for movement.
        UpdateTime();
    }


    /// <summary>
    /// 判断改变速度时间.
    /// </summary>
    private void UpdateTime()
    {
        if (changeSpeedflag)
        {
            // When the remaining time drops below zero, the boost and the timer clear together.
            curChangeSpeedTime -= Time.deltaTime;
            if (curChangeSpeedTime < 0)
            {
                curChangeSpeedTime = 0;
                changeSpeed = 0.0f;
                changeSpeedflag = false;
            }
        }
    }


    /// <summary>
    /// 目标范围
    /// </summary>
    /// <param name="pos"></param>
    private void AiDistance(Vector3 pos)
    {
        // Bands are checked from far to near on the AI's z minus pos z: above 300, above 55, above
        // 16, above 14 and above 10. A gap of 10 or less, or a position behind pos, leaves the
        // previous band in place.
        if ((transform.position.z - pos.z) > DisappearJudgmentDistance)
        {
            mAiDisType = AIDisType.DisappearDis;
        }else if ((transform.position.z - pos.z) > MaxJudgmentDistance)
        {
            mAiDisType = AIDisType.MaxDis;
        }
        else if ((transform.position.z - pos.z) > RunJudgmentDistance)
        {
            mAiDisType = AIDisType.RunDis;
        }
        else if ((transform.position.z - pos.z) > MinJudgmentDistance)
        {
            mAiDisType = AIDisType.MinDis;
        }
        else if ((transform.position.z - pos.z) > GiveUpJudgmentDistance)
        {
            mAiDisType = AIDisType.GiveUpDis;
        }
        AiDistanceLogic();
    }

    /// <summary>
    /// 范围内的改变.
    /// </summary>
    void AiDistanceLogic()
    {
        // curAiDisType holds the band last acted on, so each reaction fires once per entry into a
        // band rather than on every update.
        switch (mAiDisType)
        {
            case AIDisType.DisappearDis:
                if (curAiDisType!= AIDisType.DisappearDis)
                {
                    curAiDisType = AIDisType.DisappearDis;
                }
                //消失
                break;
            case AIDisType.MaxDis:
                if (curAiDisType != AIDisType.MaxDis)
                {
                    curAiDisType = AIDisType.MaxDis;
                    // Reaching a gap above 55 restores the base Speed.
                    curSpeed = Speed;
                }
                break;
            case AIDisType.RunDis:
                if (curAiDisType != AIDisType.RunDis)
                {
                    curAiDisType = AIDisType.RunDis;
                }
                break;
            case AIDisType.MinDis:
                if (curAiDisType != AIDisType.MinDis)
                {
                    curAiDisType = AIDisType.MinDis;
                    // The first 10 entries into this band switch to the fast AccSpeed of 100, and
                    // later entries settle at MinSpeed 4; the counter is reset only in Init.
                    if (curAccTimes < AccMaxTimes)
                    {
                        curAccTimes++;
                        curSpeed = AccSpeed;
                    }else{
                        curSpeed = MinSpeed;
                    }
                }
                break;
            case AIDisType.GiveUpDis:
                if (curAiDisType != AIDisType.GiveUpDis)
                {
                    curAiDisType = AIDisType.GiveUpDis;
                }
                break;
            default:
                break;
        }
    }

    
    /// <summary>
    /// 随机点抓取
    /// </summary>
    public void ChangeSpeedPoint(int speed ,float time)
    {
        // Durations add up, so a second call before expiry extends the boost, and the newest speed
        // replaces the old one.
        curChangeSpeedTime += time;
        changeSpeedflag = true;
        // Keeps the total at or above MinSpeed, using curSpeed as it is at call time. Example:
        // curSpeed 10 with speed -8 would give 2, so changeSpeed becomes -6 and the total is 4.
        if (curSpeed + speed < MinSpeed)
        {
            changeSpeed = MinSpeed - curSpeed;
        }else{
            changeSpeed = speed;
        }     
    }
}
