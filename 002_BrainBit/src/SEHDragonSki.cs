/*
 * Tracks the timed action phases of a character reached through an SEHDragon instance: a
 * three-step attack combo with a cooldown, run or roll, avoid, sprint, final skill, shoot, and an
 * invincibility flag. Callers request actions through the public Notify methods, and each request
 * is gated by the current phase, by IsUnBreakStatue and in some cases by an energy check on mSEH.
 * Update adds Time.deltaTime to the timed phases each frame and sends finished phases back to None
 * through ClearInfoData and the Reset helpers. Every state change goes through a Set method, which
 * plays animations or audio and zeroes timers. Most action requests do nothing until InitInfo has
 * supplied mSEH.
 */
using UnityEngine;

/// <summary>
/// 狂龙计管理
/// </summary>
public class SEHDragonSki : MonoBehaviour
{
    /// <summary>
    /// EAniUnBeatable
    /// 动画的无敌状态
    /// 0无；
    /// 1进行中；
    /// </summary>
    private enum EAniUnBeatable
    {
        None, Start
    }
	/// <summary>
	/// EAtkColdType
	/// 攻击冷却类型
	/// 0无；
	/// 1开始；
	/// </summary>
	private enum EAtkColdType
    {
        None, Start
    }
    /// <summary>
    /// EAtkType
    /// 攻击类型
    /// 0无；
    /// 1Atk1；
    /// 2Atk2；
    /// 3Atk3；
    /// </summary>
    private enum EAtkType
    {
        None, Atk1, Atk2, Atk3
    }
	/// <summary>
	/// EAvoidType
	/// 躲避类型
	/// 0无；
	/// 1开始；
	/// 2冷却；
	/// </summary>
	private enum EAvoidType
    {
        None, Start, Cold
    }
    /// <summary>
    /// EClearInfoData
    /// 清空数据
    /// 0全部重置；
    /// 1狂龙普通攻击中；
    /// 2狂龙普通攻击冷却中；
    /// 3狂龙奔跑、翻滚冷却中；
    /// 4狂龙躲避；
    /// 5狂龙冲刺冷却中；
    /// 6狂龙终结技冷却中；
    /// 7动画的无敌状态
    /// 8射击冷却中；
    /// </summary>
    private enum EClearInfoData
    {
        All,
        A0_Atk, A1_AtkCold, A2_Run, A3_Avoid, A4_Sprint, A5_Final, A6_AniUnBeatable, A7_Shoot
    }
	/// <summary>
	/// EFinalType
	/// 终结技类型
	/// 0无；
	/// 1开始；
	/// 2冷却；
	/// </summary>
	private enum EFinalType
    {
        None, Start, Cold
    }
    /// <summary>
    /// ERunType
    /// 跑步类型
    /// 0无；
    /// 1跑步；
    /// 2翻滚；
    /// 3冷却；
    /// </summary>
    private enum ERunType
    {
        None, Run, Roll, Cold
    }
    /// <summary>
    /// EShootType
    /// 射击类型
    /// 0无；
    /// 1开始；
    /// 2冷却；
    /// </summary>
    private enum EShootType
    {
        None, Start, Cold
    }
    /// <summary>
    /// ESprintType
    /// 冲刺类型
    /// 0无；
    /// 1开始；
    /// 2冷却；
    /// </summary>
    private enum ESprintType
    {
        None, Start, Cold
    }

    /// <summary>
    /// Set only by InitInfo; while it is null, the attack, run, roll, avoid, sprint, final and
    /// shoot requests return without changing state.
    /// </summary>
    private SEHDragon mSEH;

    /// <summary>
    /// Current combo step; NotiftAkt advances it one step per accepted call, from None to Atk1,
    /// Atk2 and then Atk3.
    /// </summary>
    private EAtkType mEAtkType;
    private float mAtkTimer; //普通攻击计时，当前步骤
    /// <summary>
    /// Window for the next combo step after Atk1 or Atk2. If it passes with no further accepted
    /// attack, the combo falls back to None, so the next attack starts again at Atk1.
    /// </summary>
    private float mAtkTotal = 2f; //普通攻击计时，当前步骤时长

    private EAtkColdType mEAtkColdType;
    private float mAtkColdTimer; //普通攻击总体计时，冷却
    /// <summary>
    /// Lockout that begins when Atk3 plays; NotiftAkt refuses every attack until it expires.
    /// </summary>
    private float mAtkColdTotal = 1.5f; //普通攻击总体计时，冷却时长

    private ERunType mERunType;
    private float mRunEftTimer; //跑步普通加速中计时
    private float mRunEftTotal = 1.5f; //跑步普通加速中时长
    private float mRunColdTimer; //跑步冷却中计时
    /// <summary>
    /// Counted only in the Cold phase. Run and Roll have no timeout here and end only when
    /// CancelRunStatue moves them to Cold, so one 5 s cooldown covers both run and roll.
    /// </summary>
    private float mRunColdTotal = 5f; //跑步冷却中时长

    private EAvoidType mEAvoidType;
    private float mAvoidEftTimer; //躲避加速中计时
    /// <summary>
    /// An avoid lasts 1 s and then moves to Cold on its own, so a full avoid cycle takes about 6 s
    /// before NotifyAvoid is accepted again.
    /// </summary>
    private float mAvoidEftTotal = 1f; //躲避加速中时长
    private float mAvoidColdTimer; //躲避冷却中计时
    private float mAvoidColdTotal = 5f; //躲避冷却中时长

    private ESprintType mESprintType;
    private float mSprintColdTimer; //冲刺冷却中计时
    /// <summary>
    /// Sprint has no timed active phase; it stays in Start until CancelSprintStatue, and only the
    /// cooldown is timed.
    /// </summary>
    private float mSprintColdTotal = 5f; //冲刺冷却中时长

    private EFinalType mEFinalType;
    private float mFinalColdTimer; //终结技冷却中计时
    private float mFinalColdTotal = 5f; //终结技冷却中时长

    /// <summary>
    /// Has no timer; it changes only through NotifyAniUnBeatable, CancelAniUnBeatable and
    /// NotifyReset.
    /// </summary>
    private EAniUnBeatable mEAniUnBeatable;

    private EShootType mEShootType;
    private float mShootColdTimer; //射击冷却中计时
    /// <summary>
    /// Cooldown counted after CancelShootStatue; once it expires, the shoot phase returns to None.
    /// </summary>
    private float mShootColdTotal = 1f; //射击冷却中时长

    public void InitInfo(SEHDragon seh)
    {
        mSEH = seh;
    }

    /// <summary>
    /// Ticks the six timed systems once per frame. The invincibility flag has no tick, and its
    /// state changes only through explicit calls.
    /// </summary>
    private void Update()
    {
        AtkLogic();
        RunLogic();
        AvoidLogic();
        SprintLogic();
        FinalLogic();
        ShootLogic();
    }

    #region 普通攻击逻辑内容
    /// <summary>
    /// The combo-window timer skips Atk3 because Atk3 ends through its cooldown. Example: Atk1 at
    /// t=0, then a second attack at t=1.2 moves to Atk2 and zeroes the timer; with no third attack,
    /// Atk2 is cleared to None at t=3.2.
    /// </summary>
    private void AtkLogic()
    {
        //普通攻击结束的状态（①攻击完成）
        if (mEAtkType != EAtkType.None && mEAtkType != EAtkType.Atk3)
        {
            //计时
            mAtkTimer += Time.deltaTime;

            //达到次数
            if (mAtkTimer >= mAtkTotal)
            {
                ClearInfoData(EClearInfoData.A0_Atk);
            }
        }

        //普通攻击结束的状态（②冷却完成）
        if (mEAtkColdType != EAtkColdType.None)
        {
            //计时
            mAtkColdTimer += Time.deltaTime;

            //达到次数
            if (mAtkColdTimer >= mAtkColdTotal)
            {
                // Clearing the cooldown also resets mEAtkType through SetAtkColdType(None), which
                // is how a finished Atk3 returns to None.
                ClearInfoData(EClearInfoData.A1_AtkCold);
            }
        }
    }
    #endregion

    #region 跑步逻辑内容
    private void RunLogic()
    {
        switch (mERunType)
        {
            case ERunType.None:
                break;
            case ERunType.Run:
                //奔跑与翻滚时候，不需要计时
                break;
            case ERunType.Roll:
                //奔跑与翻滚时候，不需要计时
                break;
            // Only the cooldown phase is timed. When it completes, the run state returns to None,
            // and NotifyRun and NotifyRoll are accepted again.
            case ERunType.Cold:
                //计时
                mRunColdTimer += Time.deltaTime;

                //达到次数
                if (mRunColdTimer >= mRunColdTotal)
                {
                    ClearInfoData(EClearInfoData.A2_Run);
                }
                break;
        }
    }
    #endregion

    #region 躲避逻辑内容
    private void AvoidLogic()
    {
        //躲避计时
        switch (mEAvoidType)
        {
            case EAvoidType.None:
                break;
            // Active avoid phase: once mAvoidEftTimer reaches 1 s, the phase moves to Cold. That
            // timer is not zeroed then, but it is read only while the phase is Start.
            case EAvoidType.Start:
                //计时
                mAvoidEftTimer += Time.deltaTime;

                //达到次数
                if (mAvoidEftTimer >= mAvoidEftTotal)
                {
                    SetAvoidType(EAvoidType.Cold);
                }
                break;
            // After 5 s of cooldown the avoid state is cleared to None, which also zeroes both
            // avoid timers.
            case EAvoidType.Cold:
                //计时
                mAvoidColdTimer += Time.deltaTime;

                //达到次数
                if (mAvoidColdTimer >= mAvoidColdTotal)
                {
                    ClearInfoData(EClearInfoData.A3_Avoid);
                }
                break;
        }
    }
    #endregion

    #region 冲刺逻辑内容
    private void SprintLogic()
    {
        switch (mESprintType)
        {
            case ESprintType.None:
                break;
            // The active sprint is held until CancelSprintStatue; while it lasts, IsUnBreakStatue
            // is true and other action requests are refused.
            case ESprintType.Start:
                //冲刺加速中不计时
                break;
            case ESprintType.Cold:
                //计时
                mSprintColdTimer += Time.deltaTime;

                //达到次数
                if (mSprintColdTimer >= mSprintColdTotal)
                {
                    ClearInfoData(EClearInfoData.A4_Sprint);
                }
                break;
        }
    }
    #endregion

    #region 终极技能逻辑内容
    private void FinalLogic()
    {
        //终结技状态
        switch (mEFinalType)
        {
            case EFinalType.None:
                break;
            // Like sprint, the active final skill is untimed and blocks other requests through
            // IsUnBreakStatue until CancelFinalStatue.
            case EFinalType.Start:
                //终结技加速中不计时
                break;
            case EFinalType.Cold:
                //计时
                mFinalColdTimer += Time.deltaTime;

                //达到次数
                if (mFinalColdTimer >= mFinalColdTotal)
                {
                    ClearInfoData(EClearInfoData.A5_Final);
                }
                break;
        }
    }
    #endregion

    #region 射击逻辑内容
    private void ShootLogic()
    {
        //射击状态
        switch (mEShootType)
        {
            case EShootType.None:
                break;
            case EShootType.Start:
                //射击中不计时
                break;
            // Counts the shoot cooldown started by CancelShootStatue; reaching 1 s resets the
            // phase to None and zeroes the timer.
            case EShootType.Cold:
                //计时
                mShootColdTimer += Time.deltaTime;

                //达到次数
                if (mShootColdTimer >= mShootColdTotal)
                {
                    ClearInfoData(EClearInfoData.A7_Shoot);
                }
                break;
        }
    }
    #endregion

    #region 清空逻辑内容
    /// <summary>
    /// Maps each clear request to its Reset helper; All runs all eight helpers. In All,
    /// ResetAtkCold also tries to reset the attack step, but that is a no-op because ResetAtk
    /// already set it to None.
    /// </summary>
    private void ClearInfoData(EClearInfoData type)
    {
        switch (type)
        {
            case EClearInfoData.All:
                ResetAtk();
                ResetAtkCold();
                ResetRun();
                ResetAvoid();
                ResetSprint();
                ResetFinal();
                ResetAniUnBeatable();
                ResetShoot();
                break;
            case EClearInfoData.A0_Atk:
                ResetAtk();
                break;
            case EClearInfoData.A1_AtkCold:
                ResetAtkCold();
                break;
            case EClearInfoData.A2_Run:
                ResetRun();
                break;
            case EClearInfoData.A3_Avoid:
                ResetAvoid();
                break;
            case EClearInfoData.A4_Sprint:
                ResetSprint();
                break;
            case EClearInfoData.A5_Final:
                ResetFinal();
                break;
            case EClearInfoData.A6_AniUnBeatable:
                ResetAniUnBeatable();
                break;
            case EClearInfoData.A7_Shoot:
                ResetShoot();
                break;
        }
    }

    private void ResetAtk()
    {
        SetAtkType(EAtkType.None);
    }

    private void ResetAtkCold()
    {
        SetAtkColdType(EAtkColdType.None);
    }

    private void ResetRun()
    {
        SetRunType(ERunType.None);
    }

    private void ResetAvoid()
    {
        SetAvoidType(EAvoidType.None);
    }

    private void ResetSprint()
    {
        SetSprintType(ESprintType.None);
    }

    private void ResetFinal()
    {
        SetFinalType(EFinalType.None);
    }

    private void ResetAniUnBeatable()
    {
        SetAniUnBeatable(EAniUnBeatable.None);
    }

    private void ResetShoot()
    {
        SetShootType(EShootType.None);
    }
    #endregion

    #region 设置逻辑内容
    private void SetAtkType(EAtkType type)
    {
        // A request for the current step returns early, so repeated calls do not replay the sound
        // or animation or restart the combo window.
        if (mEAtkType == type)
        {
            return;
        }
        mEAtkType = type;
        // Each step change restarts the 2 s combo window from zero.
        mAtkTimer = 0;
        switch (type)
        {
            case EAtkType.None:
                break;
            case EAtkType.Atk1:
                SEHAudioManager.Instance.PlayAudio("attack2", false, true, AudioType.Sound);
                mSEH.PlayAtk1Ani();
                break;
            case EAtkType.Atk2:
                SEHAudioManager.Instance.PlayAudio("attack2", false, true, AudioType.Sound);
                mSEH.PlayAtk2Ani();
                break;
            case EAtkType.Atk3:
                SEHAudioManager.Instance.PlayAudio("attack2", false, true, AudioType.Sound);
                mSEH.PlayAtk3Ani();
                // Atk3 ends the chain by starting the attack cooldown; from here on, NotiftAkt's
                // cooldown check blocks attacks until AtkLogic clears it.
                SetAtkColdType(EAtkColdType.Start);
                break;
        }
    }
    private void SetAtkColdType(EAtkColdType type)
    {
        if (mEAtkColdType == type)
        {
            return;
        }
        mEAtkColdType = type;
        mAtkColdTimer = 0;
        switch (type)
        {
            case EAtkColdType.None:
                // Ending the cooldown also ends the combo step, so the next attack begins at Atk1.
                SetAtkType(EAtkType.None);
                break;
            case EAtkColdType.Start:
                break;
        }
    }

    private void SetRunType(ERunType type)
    {
        if (mERunType == type)
        {
            return;
        }
        // Timers are zeroed only on None. A run or roll can begin only from None, so each cooldown
        // starts counting from zero.
        mERunType = type;
        switch (type)
        {
            case ERunType.None:
                mRunEftTimer = 0;
                mRunColdTimer = 0;
                break;
            case ERunType.Run:
                mSEH.PlayRunAni();
                break;
            case ERunType.Roll:
                mSEH.PlayRollAni();
                break;
            // Entering the cooldown after a run or roll calls NotifyDirectionAni on mSEH, as the
            // other cooldown transitions do.
            case ERunType.Cold:
                mSEH.NotifyDirectionAni();
                break;
        }
    }
    private void SetAvoidType(EAvoidType type)
    {
        if (mEAvoidType == type)
        {
            return;
        }
        // Like the run state, the avoid timers are zeroed only on the way back to None, which is
        // the only state from which NotifyAvoid starts an avoid.
        mEAvoidType = type;
        switch (type)
        {
            case EAvoidType.None:
                mAvoidEftTimer = 0;
                mAvoidColdTimer = 0;
                break;
            case EAvoidType.Start:
                mSEH.PlayAvoidAni();
                break;
            case EAvoidType.Cold:
                mSEH.NotifyDirectionAni();
                break;
        }
    }
    private void SetSprintType(ESprintType type)
    {
        if (mESprintType == type)
        {
            return;
        }
        mESprintType = type;
        switch (type)
        {
            case ESprintType.None:
                mSprintColdTimer = 0;
                break;
            // Plays the sprint animation once, on entry; the same-value guard above stops it
            // replaying during a sprint.
            case ESprintType.Start:
                mSEH.PlaySkill3Ani();
                break;
            case ESprintType.Cold:
                mSEH.NotifyDirectionAni();
                break;
        }
    }
    private void SetFinalType(EFinalType type)
    {
        if (mEFinalType == type)
        {
            return;
        }
        mEFinalType = type;
        switch (type)
        {
            case EFinalType.None:
                mFinalColdTimer = 0;
                break;
            // Plays the final-skill animation on entry into Start. The phase stays there until
            // CancelFinalStatue moves it to Cold.
            case EFinalType.Start:
                mSEH.PlaySkill4Ani();
                break;
            case EFinalType.Cold:
                mSEH.NotifyDirectionAni();
                break;
        }
    }
    /// <summary>
    /// Only records the flag that IsInvincible reads; neither value has any other effect here.
    /// </summary>
    private void SetAniUnBeatable(EAniUnBeatable type)
    {
        if (mEAniUnBeatable == type)
        {
            return;
        }
        mEAniUnBeatable = type;
        switch (type)
        {
            case EAniUnBeatable.None:
                break;
            case EAniUnBeatable.Start:
                break;
        }
    }

    /// <summary>
    /// Unlike the other Set methods, this one has no same-value check. Each call reapplies its
    /// case, so repeated Start requests replay the animation and sound, and mShootColdTimer is
    /// zeroed only by None.
    /// </summary>
    private void SetShootType(EShootType type)
    {
        mEShootType = type;
        switch (type)
        {
            case EShootType.None:
                mShootColdTimer = 0;
                break;
            case EShootType.Start:
                mSEH.PlayAtk0Ani();
                SEHAudioManager.Instance.PlayAudio("attack3", false, true, AudioType.Sound);
                break;
            case EShootType.Cold:
                mSEH.NotifyDirectionAni();
                break;
        }
    }
    #endregion

    #region 监测锁死状态
    /// <summary>
    /// True while a sprint or final skill is active. Attack, run, roll, avoid, sprint and final
    /// requests check this and are refused; shoot requests do not check it.
    /// </summary>
    public bool IsUnBreakStatue()
    {
        if (mESprintType == ESprintType.Start
            || mEFinalType == EFinalType.Start)
        {
            return true;
        }

        return false;
    }
    public bool IsInvincible()
    {
        if (mEAniUnBeatable== EAniUnBeatable.Start)
        {
            return true;
        }

        return false;
    }
    #endregion

    #region 通知人物交互
    /// <summary>
    /// Returns every phase to None and clears the invincibility flag. The Set methods play no
    /// animation or sound for None, so a reset has no audible or visible side effect.
    /// </summary>
    public void NotifyReset()
    {
        ClearInfoData(EClearInfoData.All);
    }

    #region Atk
    /// <summary>
    /// Checks run in order: mSEH present, no attack cooldown, no locked state, then enough attack
    /// energy from mSEH. Only then does it cancel any run or avoid into its cooldown and advance
    /// the combo. No Atk3 case is needed, because reaching Atk3 starts the cooldown, and the
    /// cooldown check refuses further calls.
    /// </summary>
    public void NotiftAkt()
    {
        if (mSEH == null
            || mEAtkColdType != EAtkColdType.None
            || IsUnBreakStatue())
        {
            return;
        }

        if(!mSEH.IsEnoughAtkEne())
        {
            return;
        }

        CancelRunStatue();
        CancelAvoidStatue();
        switch (mEAtkType)
        {
            case EAtkType.None:
                SetAtkType(EAtkType.Atk1);
                break;
            case EAtkType.Atk1:
                SetAtkType(EAtkType.Atk2);
                break;
            case EAtkType.Atk2:
                SetAtkType(EAtkType.Atk3);
                break;
        }
    }
    public float GetAtkTimer()
    {
        return mAtkTimer;
    }
    public float GetAtkTotal()
    {
        return mAtkTotal;
    }
    /// <summary>
    /// Returns the enum position: 0 None, 1 Atk1, 2 Atk2, 3 Atk3.
    /// </summary>
    public int GetAtkType()
    {
        return (int)mEAtkType;
    }
    #endregion

    #region Run
    /// <summary>
    /// Accepted only from None, so a run request during a running, rolling or cooldown phase is
    /// ignored.
    /// </summary>
    public void NotifyRun()
    {
        if (mSEH == null
            || mERunType != ERunType.None
            || IsUnBreakStatue())
        {
            return;
        }
        SetRunType(ERunType.Run);
    }
    /// <summary>
    /// Shares the run state with NotifyRun, so a roll is refused while a run is active or cooling
    /// down, and the reverse also holds.
    /// </summary>
    public void NotifyRoll()
    {
        if (mSEH == null
            || mERunType != ERunType.None
            || IsUnBreakStatue())
        {
            return;
        }
        SetRunType(ERunType.Roll);
    }

    public bool IsRunStatue()
    {
        if (mERunType == ERunType.Run)
        {
            return true;
        }
        return false;
    }
    public bool IsRollStatue()
    {
        if (mERunType == ERunType.Roll)
        {
            return true;
        }

        return false;
    }
    /// <summary>
    /// Moves an active run or roll into its cooldown. None and Cold are left alone, so repeated
    /// cancels do not restart the 5 s count.
    /// </summary>
    public void CancelRunStatue()
    {
        if (mERunType != ERunType.None
            && mERunType != ERunType.Cold)
        {
            SetRunType(ERunType.Cold);
        }
    }

    /// <summary>
    /// Like the other timer getters below, it returns 0 unless the state is in the matching phase,
    /// so callers get no leftover value from another phase.
    /// </summary>
    public float GetRunEftTimer()
    {
        if (mERunType == ERunType.Run)
        {
            return mRunEftTimer;
        }
        return 0f;
    }
    public float GetRunEftTotal()
    {
        if (mERunType == ERunType.Run)
        {
            return mRunEftTotal;
        }
        return 0f;
    }
    public float GetRunColdTimer()
    {
        if (mERunType == ERunType.Cold)
        {
            return mRunColdTimer;
        }
        return 0f;
    }
    public float GetRunColdTotal()
    {
        if (mERunType == ERunType.Cold)
        {
            return mRunColdTotal;
        }
        return 0f;
    }

    /// <summary>
    /// Reports the same Cold phase as GetRunColdTimer and GetRunColdTotal; the two getters below
    /// return the same values as those.
    /// </summary>
    public bool IsRunRollColdStatue()
    {
        if (mERunType == ERunType.Cold)
        {
            return true;
        }

        return false;
    }
    public float GetRunRollColdTimer()
    {
        if (mERunType == ERunType.Cold)
        {
            return mRunColdTimer;
        }
        return 0f;
    }
    public float GetRunRollColdTotal()
    {
        if (mERunType == ERunType.Cold)
        {
            return mRunColdTotal;
        }
        return 0f;
    }
    #endregion

    #region Avoid
    /// <summary>
    /// Cancels only a run or roll; an attack step or attack cooldown in progress is left as it is.
    /// </summary>
    public void NotifyAvoid()
    {
        if (mSEH == null
            || mEAvoidType != EAvoidType.None
            || IsUnBreakStatue())
        {
            return;
        }
        CancelRunStatue();
        SetAvoidType(EAvoidType.Start);
    }

    public bool IsAvoidStatue()
    {
        if (mEAvoidType == EAvoidType.Start)
        {
            return true;
        }
        return false;
    }
    public bool IsAvoidCold()
    {
        if (mEAvoidType == EAvoidType.Cold)
        {
            return true;
        }
        return false;
    }

    public float GetAvoidEftTimer()
    {
        if (mEAvoidType == EAvoidType.Start)
        {
            return mAvoidEftTimer;
        }
        return 0f;
    }
    public float GetAvoidEftTotal()
    {
        if (mEAvoidType == EAvoidType.Start)
        {
            return mAvoidEftTotal;
        }
        return 0f;
    }
    public float GetAvoidColdTimer()
    {
        if (mEAvoidType == EAvoidType.Cold)
        {
            return mAvoidColdTimer;
        }
        return 0f;
    }
    public float GetAvoidColdTotal()
    {
        if (mEAvoidType == EAvoidType.Cold)
        {
            return mAvoidColdTotal;
        }
        return 0f;
    }
    /// <summary>
    /// Cuts an active avoid short by moving it straight to its 5 s cooldown; None and Cold are
    /// unchanged.
    /// </summary>
    public void CancelAvoidStatue()
    {
        if (mEAvoidType != EAvoidType.None
            && mEAvoidType != EAvoidType.Cold)
        {
            SetAvoidType(EAvoidType.Cold);
        }
    }
    #endregion

    #region Sprint
    /// <summary>
    /// Cancels run and avoid before starting. The sprint then locks out other actions until
    /// CancelSprintStatue.
    /// </summary>
    public void NotifySprint()
    {
        if (mSEH == null
            || mESprintType != ESprintType.None
            || IsUnBreakStatue())
        {
            return;
        }
        CancelRunStatue();
        CancelAvoidStatue();
        SetSprintType(ESprintType.Start);
    }

    public bool IsSprintStatue()
    {
        if (mESprintType == ESprintType.Start)
        {
            return true;
        }
        return false;
    }

    public float GetSprintColdTimer()
    {
        if (mESprintType == ESprintType.Cold)
        {
            return mSprintColdTimer;
        }
        return 0f;
    }
    public float GetSprintColdTotal()
    {
        if (mESprintType == ESprintType.Cold)
        {
            return mSprintColdTotal;
        }
        return 0f;
    }
    /// <summary>
    /// The only way shown here to end an active sprint; it starts the 5 s cooldown, and that
    /// cooldown also lifts the lock from IsUnBreakStatue.
    /// </summary>
    public void CancelSprintStatue()
    {
        if (mESprintType != ESprintType.None
            && mESprintType != ESprintType.Cold)
        {
            SetSprintType(ESprintType.Cold);
        }
    }
    #endregion

    #region Final
    /// <summary>
    /// Same gating and cancels as NotifySprint. While the final skill is active, a sprint request
    /// is refused as well, and the reverse also holds.
    /// </summary>
    public void NotifyFinal()
    {
        if (mSEH == null
            || mEFinalType != EFinalType.None
            || IsUnBreakStatue())
        {
            return;
        }
        CancelRunStatue();
        CancelAvoidStatue();
        SetFinalType(EFinalType.Start);
    }

    public bool IsFinalStatue()
    {
        if (mEFinalType == EFinalType.Start)
        {
            return true;
        }
        return false;
    }

    public float GetFinalColdTimer()
    {
        if (mEFinalType == EFinalType.Cold)
        {
            return mFinalColdTimer;
        }
        return 0f;
    }
    public float GetFinalColdTotal()
    {
        if (mEFinalType == EFinalType.Cold)
        {
            return mFinalColdTotal;
        }
        return 0f;
    }
    /// <summary>
    /// Ends an active final skill into its cooldown, which releases IsUnBreakStatue unless a sprint
    /// is also active.
    /// </summary>
    public void CancelFinalStatue()
    {
        if (mEFinalType != EFinalType.None
            && mEFinalType != EFinalType.Cold)
        {
            SetFinalType(EFinalType.Cold);
        }
    }
    #endregion

    #region Shoot
    /// <summary>
    /// The argument selects which mSEH energy check applies. Shooting is not gated by
    /// IsUnBreakStatue or by the current shoot phase, so it can restart during its own cooldown.
    /// </summary>
    public void NotifyShoot(bool isRideShoot)
    {
        if (mSEH == null)
        {
            return;
        }

        if(isRideShoot)
        {
            if(!mSEH.IsEnoughRideShootEne())
            {
                return;
            }
        }
        else
        {
            if (!mSEH.IsEnoughRoleShootEne())
            {
                return;
            }
        }

        CancelRunStatue();
        CancelAvoidStatue();
        SetShootType(EShootType.Start);
    }

    /// <summary>
    /// Unconditional: it puts the shoot phase into Cold even from None, which starts a 1 s cooldown
    /// in ShootLogic.
    /// </summary>
    public void CancelShootStatue()
    {
        SetShootType(EShootType.Cold);
    }
    #endregion

    #region AniUnBeatable
    /// <summary>
    /// The flag stays set until CancelAniUnBeatable or NotifyReset clears it; no timer ends it.
    /// </summary>
    public void NotifyAniUnBeatable()
    {
        SetAniUnBeatable(EAniUnBeatable.Start);
    }

    /// <summary>
    /// Goes through ClearInfoData, so it has the same effect as the invincibility part of
    /// NotifyReset.
    /// </summary>
    public void CancelAniUnBeatable()
    {
        ClearInfoData(EClearInfoData.A6_AniUnBeatable);
    }
    #endregion
    #endregion
}
