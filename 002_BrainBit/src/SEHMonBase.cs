/*
 * Drives one monster. On show it resets hit points, colliders and UI, waits half a second, then
 * enables its NavMeshAgent and enters the Action state. Each Update runs a priority state machine
 * (Idle, Patrol, Fight, Dizzy, OverLand) against the player's receiver position, which is cached
 * every frame; LockStatue freezes that logic and blocks damage while the action state is None or
 * Die. Animation events call NotifyAtkAni to step an attack through start, hit window and
 * cooldown, and Die takes damage through SEHMonPhy. On death it records the kill, grants a reward
 * from DlData and saves player data, then sinks the body and hands it to
 * MonGatherLogic.RemoveMonster.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.AI;
using RewrieteInspector;
using UnityEngine.UI;

public class SEHMonBase : SEHBase
{
    /// <summary>
    /// Keys every data lookup (name, hit points, attack, experience, reward, danger tag) and the
    /// hit effect name, so it must be set before OnCreate runs.
    /// </summary>
    [Rename("怪物ID")]
    public int pId;

    private SEHMonAni mSEHAni;
    private SEHMonCol mSEHCol;
    private SEHMonPhy mSEHPhy;
    private SEHMonEft mSEHEft;

    private Transform mTransModel;
    private Transform mTransMixed;

    /// <summary>
    /// Top-level state; None and Die make LockStatue true, which stops AI updates and makes Die
    /// ignore hits.
    /// </summary>
    private ESEHActionType mESEHAction = ESEHActionType.None;

    protected enum ESEHActionType
    {
        None = 0,
        Action = 1,
        Die = 2,
    }

    /// <summary>
    /// AI behaviour inside the Action state; it only changes through SetPriorityType, which also
    /// zeroes mPriorityTimer.
    /// </summary>
    private EPriority mEPriority = EPriority.None;

    private enum EPriority
    {
        None = 0,
        Idle = 1,
        Patrol = 2,
        Fight = 3,
        Dizzy = 4,
        OverLand = 5,
    }

    /// <summary>
    /// Elapsed time and length of the current Idle phase or patrol leg; Idle lasts 1 to 1.5 s, and
    /// later patrol legs last 1 to 2 s.
    /// </summary>
    private float mPriorityTimer;
    private float mPriorityTotal;

    private Vector3 mPosPatrol;
    /// <summary>
    /// Home point from MonGatherLogic, set in NotifyAction; until that call it stays at the world
    /// origin, and every leash check measures from it.
    /// </summary>
    private Vector3 mPosPlace;
    /// <summary>
    /// Straying farther than this from mPosPlace forces OverLand, which runs the monster home.
    /// </summary>
    private float mMaxDisPlace = 5;

    private NavMeshAgent mAgent;

    /// <summary>
    /// None lets a new attack start; Start and Cold block chasing and new attacks until the
    /// cooldown returns it to None.
    /// </summary>
    private EAtkType mEAtkType = EAtkType.None;

    private enum EAtkType
    {
        None = 0,
        Start = 1,
        Cold = 2,
    }

    private float mAtkColdTimer;
    /// <summary>
    /// Seconds of cooldown counted after the attack animation reports its end.
    /// </summary>
    private float mAtkColdTotal = 1;

    private Vector3 mPosTarget;

    /// <summary>
    /// While the player reports this empty state, the AI is skipped entirely.
    /// </summary>
    private bool mIsRoleEmptyStaute;

    private bool mIsWalkAni;

    /// <summary>
    /// The player must come within 0.6 units to trigger Fight, unless a caller passes ignoreDis.
    /// </summary>
    private float mFightDis = 0.6f;

    private float mDizzyTotal;
    private float mDizzyTimer;

    [Rename("行走速度")]
    public float pMoveSpeed = 3.5f;
    [Rename("奔跑速度")]
    public float pRunSpeed = 6f;

    /// <summary>
    /// When false, SetFightStatue returns at once, so the monster never fights or falls back to
    /// Patrol through it.
    /// </summary>
    [Rename("是否攻击型怪物")]
    public bool pIsAtkMon = true;

    private bool mIsBodyDrop;//消失动效=物理下沉+shader 下沉
    /// <summary>
    /// Local offset the model sinks toward after death.
    /// </summary>
    private Vector3 mPosDieBody = new Vector3(0f, -0.3f, 0f);

    /// <summary>
    /// Expects the first child to hold the model as its own first child, the second child to be the
    /// shadow, and an optional Canvas with Content/MonHp/ImgHp, Content/TxtName and
    /// Content/MonHp/TxtLvl; a missing required child throws.
    /// </summary>
    protected override void OnCreate()
    {
        mTransMixed = mTrans.GetChild(0);
        mTransModel = mTransMixed.GetChild(0);
        mAgent = mTrans.GetComponent<NavMeshAgent>();

        mSEHAni = SEHComponent.AddGetComponent<SEHMonAni>(mTrans);
        mSEHCol = SEHComponent.AddGetComponent<SEHMonCol>(mTrans);
        mSEHPhy = SEHComponent.AddGetComponent<SEHMonPhy>(mTrans);
        mSEHPhy.InitInfo(pId);

        mSEHEft = SEHComponent.AddGetComponent<SEHMonEft>(mTrans);
        mSEHEft.InitInfo(pId);

        mTransShadow = mTrans.GetChild(1);

        mTransCanvas = mTrans.Find("Canvas");
        if (mTransCanvas != null)
        {
            mCanvas = mTransCanvas.GetComponent<Canvas>();
            mImgHp = mTransCanvas.Find("Content/MonHp/ImgHp").GetComponent<Image>();
            mTxtName = mTransCanvas.Find("Content/TxtName").GetComponent<Text>();
            mTxtName.text = SingletonNoMono<SEHDataLibLogic>.Instance.GetMonName(pId);
            mTxtLvl = mTransCanvas.Find("Content/MonHp/TxtLvl").GetComponent<Text>();
        }
    }

    protected override void OnShow()
    {
        // The agent stays off, and the state stays None so LockStatue holds, until DealyAction
        // runs half a second later.
        mAgent.enabled = false;
        ActiveTag(true);
        SetShadowStatue(true);

        // Restores colliders, hit points, model offset, attack state, name UI and the walk flag,
        // so a monster shown again starts fresh.
        ClearInfoData(EClearInfoData.All);

        StartCoroutine(DealyAction());
    }

    private IEnumerator DealyAction()
    {
        yield return new WaitForSeconds(0.5f);
        mAgent.enabled = true;
        SetStuate(ESEHActionType.Action);
    }

    public void NotifyAction()
    {
        // Must be called before the monster acts, or the leash distance is measured from the world
        // origin.
        mPosPlace = MonGatherLogic.Instance.GetGatherPos(mTrans);

        if (mTxtLvl != null)
        {
            mTxtLvl.text = SingletonNoMono<SEHDataLibLogic>.Instance.pMonsterLvl.ToString();//当然啦,范围判断要在外面
        }
    }

    private Vector3 mPosLookAt;
    protected override void OnFixedUpdate()
    {
        // Runs before the lock check because the sink must keep animating while the state is Die,
        // when LockStatue is true.
        DieBodyDrop();

        if (LockStatue())
        {
            return;
        }
    }

    protected override void OnLimitFixedUpdate()
    {
        if (LockStatue())
        {
            return;
        }
    }

    protected override void OnUpdate()
    {
        if (LockStatue() || !SingletonNoMono<SEHComponent>.Instance.pIsStart)
        {
            return;
        }

        // Without a player, mPosTarget keeps its last value.
        if (SingletonNoMono<SEHComponent>.Instance.pPlayer != null)
        {
            mPosTarget = SingletonNoMono<SEHComponent>.Instance.pPlayer.GetTransRec().position;
            mIsRoleEmptyStaute = SingletonNoMono<SEHComponent>.Instance.pPlayer.IsEmptyStatue();
        }

        if (mIsRoleEmptyStaute)
        {
            return;
        }

        //怪物共用
        SubUpdate();
    }

    private void SubUpdate()
    {
        //怪物AI 几种行为
        PriorityLogic();
    }

    /// <summary>
    /// Example: home at the origin and the monster 5.5 units away gives OverLand; it runs back
    /// until within 2 units, goes Idle, and the next frame SetFightStatue may switch it to Fight or
    /// Patrol.
    /// </summary>
    private void PriorityLogic()
    {
        //只有跑回去执行完毕之后才可以恢复原状态
        //死亡，眩晕，跑回状态下不进行事件中断
        if (mEPriority != EPriority.OverLand && mEPriority != EPriority.Dizzy)
        { //如果距离已经超出了,就设置成跑回去,跑回去执行完之后再重新判断
            if (Vector3.Distance(mTrans.position, mPosPlace) > mMaxDisPlace)
            {
                SetPriorityType(EPriority.OverLand);
            }
            else //如果处于在应该基站区域,就判断是否进入攻击战斗状态
            {
                // Checking only outside Fight stops the distance test from pulling an engaged
                // monster out of combat.
                if (mEPriority != EPriority.Fight)
                {
                    SetFightStatue();
                }
            }
        }

        switch (mEPriority)
        {
            case EPriority.Idle:
                mPriorityTimer += Time.deltaTime;
                if (mPriorityTimer >= mPriorityTotal)
                {
                    SetPriorityType(EPriority.Patrol);
                }
                break;
            case EPriority.Patrol:
                mPriorityTimer += Time.deltaTime;
                if (mPriorityTimer >= mPriorityTotal)
                {
                    mPriorityTotal = Random.Range(1.0f, 2f);
                    mPriorityTimer = 0;

                    int nextInt = Random.Range(0, 2); //max index exclusive
                    if (nextInt == 0)
                    {
                        // forward plus right is a diagonal of length about 1.41, and the integer
                        // Random.Range returns 5 to 9, so each leg targets roughly 7.1 to 12.7
                        // units away.
                        mPosPatrol = mTrans.position + (mTrans.forward + mTrans.right) * Random.Range(5, 10);
                    }
                    else
                    {
                        mPosPatrol = mTrans.position + (mTrans.forward + mTrans.right * -1) * Random.Range(5, 10);
                    }
                }
                mAgent.SetDestination(mPosPatrol);
                break;
            case EPriority.Fight:

                // Chase only when out of attack reach and no attack is in progress.
                if (Vector3.Distance(mTrans.position, mPosTarget) > GetAtkDis() && mEAtkType == EAtkType.None) //攻击动作播放期间不能跑
                {
                    PlayWalkAni();
                    mAgent.SetDestination(mPosTarget);
                }
                else
                {
                    // Flattening the target to the monster's own height keeps LookAt turning it
                    // only around the vertical axis.
                    mPosLookAt = mPosTarget;
                    mPosLookAt.y = mTrans.position.y;
                    mTrans.LookAt(mPosLookAt);

                    if (mEAtkType == EAtkType.None)
                    {
                        PlayAtkAni();
                    }
                }

                // Cold is set by animation event 2; one second later the reset to None allows the
                // next attack.
                if (mEAtkType == EAtkType.Cold)
                {
                    mAtkColdTimer += Time.deltaTime;
                    if (mAtkColdTimer >= mAtkColdTotal)
                    {
                        ClearInfoData(EClearInfoData.A0_Atk);
                    }
                }
                break;
            case EPriority.Dizzy:
                mDizzyTimer += Time.deltaTime;
                if (mDizzyTimer >= mDizzyTotal)
                {
                    // Ending a stun forces Fight regardless of distance.
                    SetFightStatue(true);
                }
                break;
            case EPriority.OverLand:
                // With useNewPatrol false the patrol fallback is skipped, so the only possible
                // switch is to Fight when the player comes within 0.6 units.
                SetFightStatue(false, false); //跑的期间可以破坏性切换战斗状态

                if (Vector3.Distance(mTrans.position, mPosPlace) < 2f)
                {
                    SetPriorityType(EPriority.Idle);
                }
                else
                {
                    mAgent.SetDestination(mPosPlace);
                }
                break;
        }
    }

    protected override void OnLimitUpdate()
    {
        if (LockStatue())
        {
            return;
        }
        SubLimitUpdate();
    }

    private void SubLimitUpdate()
    {
        NameLogic();
    }

    private void NameLogic()
    {
        // Within 3 units of the player the name plate shows; it is then turned toward the follow
        // camera.
        if (Vector3.Distance(mTrans.position, mPosTarget) <= 3f)
        {
            SetUIType(EUIType.Show);
        }
        else
        {
            SetUIType(EUIType.Hide);
        }

        if (mEUIType == EUIType.Show && mTransCanvas != null)
        {
            mTransCanvas.LookAt(SEHCameraLogic.Instance.pFollow.pTransCam);
        }
    }

    protected enum EClearInfoData
    {
        All = 0,
        A0_Atk = 1,
        A1_Name = 2,
        A2_Walk = 3,
    }

    protected void ClearInfoData(EClearInfoData type, bool isReborn = false)
    {
        switch (type)
        {
            case EClearInfoData.All:
                ResetSEHComponent();
                ResetAtk();
                ResetName();
                ResetWalk();
                break;

            case EClearInfoData.A0_Atk:
                ResetAtk();
                break;

            case EClearInfoData.A1_Name:
                ResetName();
                break;

            case EClearInfoData.A2_Walk:
                ResetWalk();
                break;
        }
    }

    /// <summary>
    /// Undoes what death changed: collider layout, hit points and the sunken model offset.
    /// </summary>
    private void ResetSEHComponent()
    {
        if (mSEHCol != null)
        {
            mSEHCol.ResetCol();
        }

        if (mSEHPhy != null)
        {
            mSEHPhy.NotifyReset();
        }

        mTransMixed.localPosition = Vector3.zero;
        mIsBodyDrop = false;
    }

    private void ResetAtk()
    {
        SetAtkType(EAtkType.None);
    }

    private void ResetName()
    {
        SetUIType(EUIType.Hide);
    }

    private void ResetWalk()
    {
        NotifyWalkAni(false);
    }

    public bool LockStatue()
    {
        bool value = false;

        if (mESEHAction == ESEHActionType.None || mESEHAction == ESEHActionType.Die)
        {
            value = true;
        }

        return value;
    }

    /// <summary>
    /// Attack reach, measured to the player's receiver: 0.25 units when the player is riding,
    /// otherwise 0.18.
    /// </summary>
    private float GetAtkDis()
    {
        if (SingletonNoMono<SEHComponent>.Instance.pPlayer.IsRidingStatue())
        {
            return 0.25f;
        }
        return 0.18f;
    }

    /// <summary>
    /// Repeated calls with the current state return early, so the death branch runs once per life.
    /// </summary>
    private void SetStuate(ESEHActionType type)
    {
        if (mESEHAction == type)
        {
            return;
        }
        mESEHAction = type;

        switch (type)
        {
            case ESEHActionType.None:
                SetPriorityType(EPriority.None);
                break;

            case ESEHActionType.Action:
                SetPriorityType(EPriority.Idle);
                break;

            case ESEHActionType.Die:

                SingletonNoMono<SEHComponent>.Instance.AddCurRoundKill(SingletonNoMono<SEHDataLibLogic>.Instance.GetMonName(pId));
                SingletonNoMono<SEHComponent>.Instance.AddCuridRoundKill(pId);
                
                DLMainPanel panel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<DLMainPanel>();
                if(panel != null){
                    panel.GetNum.Show();
                    // The reward is read at index pDLLevel - 1, so level 1 reads element 0.
                    panel.GetNum.SetText("金币+  "+DlData.dataMap[pId].getNum[RCPlayerData.Instance.pDLLevel-1]);
                    panel.GetNum.GetComponent<UGUI.UITweenerBase>().ResetToBeginning();
                    panel.GetNum.GetComponent<UGUI.UITweenerBase>().enabled = true;
                    panel.IsGetNum = true;
                }

                SEHFightLogic.Instance.NotifyRemoveFightMon(gameObject);

                PlayDieAni();

                if (mSEHCol != null)
                {
                    // Turning the receiver off stops further hits, and the food trigger becomes
                    // active on the corpse.
                    mSEHCol.ActiveRec(false);
                    mSEHCol.ActiveFood(true);
                }

                SetUIType(EUIType.Hide);

                // If the corpse is never finished through NotifyFoodDone, it starts sinking after
                // 10 seconds anyway.
                StartCoroutine(DealyRecycle());

                var rcdata = RCPlayerData.Instance;
                // Experience is added first, then the reward, and the player data is saved.
                rcdata.UpGradeDLLevel(SingletonNoMono<SEHDataLibLogic>.Instance.GetMonExp(pId));
                rcdata.AddAll(20004,DlData.dataMap[pId].getNum[RCPlayerData.Instance.pDLLevel-1]);
                rcdata.Save();
                break;
        }
    }

    private IEnumerator DealyRecycle()
    {
        yield return new WaitForSeconds(10f);
        ActiveDieBodyDrop();
    }

    /// <summary>
    /// Setting the current type again is ignored; otherwise the timer restarts and the entry action
    /// for the new type runs.
    /// </summary>
    private void SetPriorityType(EPriority type)
    {
        if (mEPriority == type)
        {
            return;
        }
        mEPriority = type;
        mPriorityTimer = 0;

        switch (type)
        {
            case EPriority.Idle:
                mPriorityTotal = Random.Range(1.0f, 1.5f);
                PlayIdleAni();
                break;

            case EPriority.Patrol:
                mAgent.speed = pMoveSpeed;
                mPriorityTotal = Random.Range(1.0f, 1.5f);//测试表明这个值不能太大,不然会使得body对patrol没有进行改变时跑偏
                mPosPatrol = mTrans.position + mTrans.forward * 10; //不要使用 mTrans.position = mPosPatrol;
                PlayWalkAni();
                break;

            case EPriority.Fight:
                mAgent.speed = pMoveSpeed;
                // Fight registers the monster with SEHFightLogic; OverLand, death and OnDisable
                // remove it.
                SEHFightLogic.Instance.NotifyAddFightMon(gameObject);
                break;

            case EPriority.Dizzy:
                mDizzyTimer = 0;
                PlayDizzyAni();
                break;

            case EPriority.OverLand:
                mAgent.speed = pRunSpeed;
                PlayRunAni();
                SEHFightLogic.Instance.NotifyRemoveFightMon(gameObject);
                break;
        }
    }

    private void SetAtkType(EAtkType type)
    {
        if (mEAtkType == type)
        {
            return;
        }
        mEAtkType = type;

        switch (type)
        {
            case EAtkType.None:
                break;

            case EAtkType.Start:
                break;

            case EAtkType.Cold:
                mAtkColdTimer = 0;
                break;
        }
    }

    /// <summary>
    /// isStopped pauses the agent without disabling it; each Play*Ani call sets it to match its
    /// animation.
    /// </summary>
    public void SetAgentStopStatue(bool isActive)
    {
        if (mAgent != null)
        {
            mAgent.isStopped = isActive;
        }
    }

    #region UI

    private enum EUIType
    {
        None = 0,
        Show,
        Hide,
    }

    private EUIType mEUIType = EUIType.None;

    private Transform mTransShadow;
    private Transform mTransCanvas;

    private Canvas mCanvas;
    private Image mImgHp;
    private Text mTxtName;
    private Text mTxtLvl;

    /// <summary>
    /// Repeats are ignored; Show assigns the follow camera to the canvas each time it becomes
    /// visible.
    /// </summary>
    private void SetUIType(EUIType type)
    {
        if (mEUIType == type)
        {
            return;
        }
        mEUIType = type;

        switch (type)
        {
            case EUIType.Show:
                if (mTransCanvas != null)
                {
                    mCanvas.worldCamera = SEHCameraLogic.Instance.pFollow.pCamera;
                    mTransCanvas.gameObject.SetActive(true);
                }
                break;

            case EUIType.Hide:
                if (mTransCanvas != null)
                {
                    mTransCanvas.gameObject.SetActive(false);
                }
                break;
        }
    }

    private void SetShadowStatue(bool value)
    {
        if (mTransShadow == null)
        {
            return;
        }
    }

    #endregion

    #region Ani

    public void PlayIdleAni()
    {
        if (mSEHAni != null)
        {
            SetAgentStopStatue(true);
            mSEHAni.PlayAni(EMonAniType.Idle);
        }
    }

    /// <summary>
    /// The agent resumes even if walking is already flagged; mIsWalkAni, set only through
    /// NotifyWalkAni, just skips replaying the walk clip.
    /// </summary>
    public void PlayWalkAni()
    {
        SetAgentStopStatue(false);

        if (mIsWalkAni)
        {
            return;
        }

        if (mSEHAni != null)
        {
            mSEHAni.PlayAni(EMonAniType.Walk);
        }
    }

    public void PlayAtkAni()
    {
        if (mSEHAni != null)
        {
            SetAgentStopStatue(true);
            mSEHAni.PlayAni(EMonAniType.Atk);
        }
    }

    public void PlayRunAni()
    {
        if (mSEHAni != null)
        {
            SetAgentStopStatue(false);
            mSEHAni.PlayAni(EMonAniType.Run);
        }
    }

    public void PlayDieAni()
    {
        if (mSEHAni != null)
        {
            SetAgentStopStatue(true);
            mSEHAni.PlayAni(EMonAniType.Die);
        }
    }

    public void PlayDizzyAni()
    {
        if (mSEHAni != null)
        {
            SetAgentStopStatue(true);
            mSEHAni.PlayAni(EMonAniType.Dizzy);
        }
    }

    #endregion

    #region Notify

    /// <summary>
    /// Animation events in order: 0 marks the attack started, 1 opens the hit window by enabling
    /// the attack trigger (sent by SEHMonFightAni), and 2 closes it and starts the cooldown.
    /// </summary>
    public void NotifyAtkAni(int type)
    {
        switch (type)
        {
            case 0:
                SetAtkType(EAtkType.Start); //开始攻击播放动作
                break;

            case 1:
                if (mSEHCol != null)
                {
                    mSEHCol.ActiveAtk(true); //用动画事件去探查此刻的碰撞,检测怪物的攻击碰撞
                }
                break;

            case 2:
                SetAtkType(EAtkType.Cold); //攻击冷却

                if (mSEHCol != null)
                {
                    mSEHCol.ActiveAtk(false);
                }
                break;
        }
    }

    public void NotifyWalkAni(bool isActive)
    {
        mIsWalkAni = isActive;
    }

    /// <summary>
    /// Applies a hit of the given amount. It is ignored while locked, including the half second
    /// after show, or before SEHMonPhy exists.
    /// </summary>
    public void Die(int value)
    {

        if (LockStatue() || mSEHPhy == null)
        {
            return;
        }

        SingletonNoMono<SEHDataLibLogic>.Instance.NotifyHitValue(mTrans, mTrans.up * 0.15f, value);

        if (mSEHEft != null)
        {
            mSEHEft.ActiveHitEft();
        }

        // Example: 10 total hit points hit for 4 leaves 6 and a bar fill of 0.6; a hit that takes
        // it to 0 triggers death.
        if (mSEHPhy.IsEnoughReduceHp(value))
        {
            SetStuate(ESEHActionType.Die);
        }
        if (mImgHp != null)
        {
            mImgHp.fillAmount = mSEHPhy.pHp / (float)mSEHPhy.pTotalHp;
        }
    }

    /// <summary>
    /// Only a dead monster reacts; it hides the food trigger and starts the sink early.
    /// </summary>
    public void NotifyFoodDone()
    {
        if (mESEHAction != ESEHActionType.Die)
        {
            return;
        }

        if (mSEHCol != null)
        {
            mSEHCol.ActiveFood(false);
        }

        ActiveDieBodyDrop();
    }




    /// <summary>
    /// Ignored while running home or already stunned, so a stun cannot extend itself; it lasts 2
    /// seconds by default.
    /// </summary>
    public void NotifyDizzy(float total = 2)
    {
        if (mEPriority == EPriority.OverLand || mEPriority == EPriority.Dizzy)
        {
            return;
        }
        mDizzyTotal = total;
        SetPriorityType(EPriority.Dizzy);
    }

    #endregion

    /// <summary>
    /// After 1.5 seconds of sinking, DieRecycle returns the monster through MonGatherLogic.
    /// </summary>
    private void ActiveDieBodyDrop()
    {
        mIsBodyDrop = true;
        SetShadowStatue(false);
        Invoke("DieRecycle", 1.5f);
    }

    private void DieBodyDrop()
    {
        if (mIsBodyDrop)
        {
            // Each call moves the model by a deltaTime fraction of the remaining gap, so at 0.02
            // it closes 2 percent and slows as it nears the target.
            mTransMixed.localPosition = Vector3.Lerp(mTransMixed.localPosition, mPosDieBody, Time.deltaTime);
        }
    }

    private void DieRecycle()
    {
        MonGatherLogic.Instance.RemoveMonster(mTrans);
    }


    #region 太空战警
    /// <summary>
    /// Fight starts at once with ignoreDis, otherwise only within mFightDis; when fighting is not
    /// allowed and useNewPatrol is true, it patrols instead.
    /// </summary>
    private void SetFightStatue(bool ignoreDis = false, bool useNewPatrol = true)
    {
        if (!pIsAtkMon)
        {
            return;
        }

        if (!SEHFightLogic.Instance.IsCanFight() && useNewPatrol) //增加独立逻辑
        {
            SetPriorityType(EPriority.Patrol);
            return;
        }

        if (ignoreDis)
        {
            SetPriorityType(EPriority.Fight);
        }
        else
        {
            if (Vector3.Distance(mTrans.position, mPosTarget) <= mFightDis)
            {
                SetPriorityType(EPriority.Fight);
            }
        }
    }

    public SEHMonBase()
    {
    }
    /// <summary>
    /// A danger tag of 0 puts the monster on the minimap and 1 on the danger map; other values add
    /// nothing, and nothing happens without a MapManager.
    /// </summary>
    public void ActiveTag(bool value){
        int tagId = SingletonNoMono<SEHDataLibLogic>.Instance.GetMonDangerTagVal(pId);
        if(MapManager.GetInstance()==null)
            return;
        if(value)
        {
            switch(tagId){
                   case 0:MapManager.GetInstance().AddMiniMap(this.transform);break;
                   case 1:MapManager.GetInstance().AddDangerMap(this.transform);break;
                }
        }
        else
        {
             switch(tagId){
                   case 0:MapManager.GetInstance().RemoveMiniMap(this.transform);break;
                   case 1:MapManager.GetInstance().RemoveDangerMap(this.transform);break;
                }
        }
    }
    /// <summary>
    /// Stopping coroutines and invokes keeps a pending DealyAction, DealyRecycle or DieRecycle from
    /// firing after the monster is hidden.
    /// </summary>
    void OnDisable()
    {
        if(SEHFightLogic.Instance !=null){
            SEHFightLogic.Instance.NotifyRemoveFightMon(gameObject);
        }
        SetStuate(ESEHActionType.None);
        ActiveTag(false);
        StopAllCoroutines();
        CancelInvoke();
    }
    #endregion
}
