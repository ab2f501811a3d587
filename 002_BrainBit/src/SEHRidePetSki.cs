/*
 * Runs five independent ride-pet skill state machines: an attack combo with a cooldown, run,
 * trample, tail swing and rage. Update advances them every frame, and the public Notify methods
 * start them. Each Notify method requires the pet reference, requires the skill to be free and no
 * trample or tail swing to be in Start, and requires the pet to report enough energy. It then
 * calls a Set method, which plays animations and reads phase lengths from SEHDataLibLogic. The
 * Logic methods add Time.deltaTime to the phase timers and move to the next phase or back to None.
 * InitInfo must run first.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 骑宠技能
/// </summary>
public class SEHRidePetSki : MonoBehaviour 
{
    /// <summary>
    /// This pet receives every animation and notification call. It is null until InitInfo runs, and
    /// each Notify method returns early while it is null.
    /// </summary>
    private SEHRidePet mSEH;

    #region 攻击
    private float mAtkTotal = 1.5f; //持续时间
    /// <summary>
    /// Seconds since the latest combo step. SetAtkType resets it on every change, so a combo lapses
    /// 1.5 s after its last hit.
    /// </summary>
    private float mAtkTimer;

    private float mAtkColdTotal = 1.5f; //冷却时间
    private float mAtkColdTimer;
    
    /// <summary>
    /// Combo steps in order: each accepted NotiftAkt call moves one step, None to Atk1 to Atk2 to
    /// Atk3.
    /// </summary>
    private enum EAtkType
    {
        None = 0,
        Atk1 = 1,
        Atk2 = 2,
        Atk3 = 3,
    }

    private EAtkType mEAtkType;

    /// <summary>
    /// None lets attack input through. Start, which is set when Atk3 plays, blocks attack input
    /// until mAtkColdTotal has passed.
    /// </summary>
    private enum EAtkColdType
    {
        None = 0,
        Start,
    }

    private EAtkColdType mEAtkColdType;
    #endregion

    #region 奔跑
    /// <summary>
    /// This is only the starting value; it is replaced with the SEHDataLibLogic run time each time
    /// Run is entered.
    /// </summary>
    private float mRunEftTotal = 1.5f; //持续时间
    private float mRunEftTimer;

    private float mRunColdTotal = 5f; //冷却时间
    private float mRunColdTimer;

    /// <summary>
    /// Cycles Run to Cold to None. A new run can begin only from None.
    /// </summary>
    private enum ERunType
    {
        None = 0,
        Run = 1,
        Cold = 2,
    }

    private ERunType mERunType;
    #endregion

    #region 践踏
    /// <summary>
    /// Replaced with GetRideRoarCold each time the trample cooldown starts.
    /// </summary>
    private float mTrampleColdTotal = 5f; //冷却时间
    private float mTrampleColdTimer;

    /// <summary>
    /// Start has no timer and lasts until CancelTrampleStatue moves it to Cold; only Cold is
    /// counted down.
    /// </summary>
    private enum ETrampleType
    {
        None = 0,
        Start = 1,
        Cold = 2,
    }

    private ETrampleType mETrampleType;
    #endregion

    #region 摆尾
    /// <summary>
    /// Replaced with GetTailCold each time the tail cooldown starts. As with trample, Start is left
    /// only through CancelTailStatue.
    /// </summary>
    private float mTailColdTotal = 5f; //冷却时间
    private float mTailColdTimer;

    private enum ETailType
    {
        None = 0,
        Start = 1,
        Cold = 2,
    }

    private ETailType mETailType;
    #endregion

    #region 暴怒
    /// <summary>
    /// Replaced with GetViolentEftTotal each time rage starts; the cooldown is likewise read from
    /// GetViolentColdTotal on entering Cold.
    /// </summary>
    private float mAngryEftTotal = 5f; //持续时间
    private float mAngryEftTimer;

    private float mAngryColdTotal = 10f; //冷却时间
    private float mAngryColdTimer;

    private enum EAngryType
    {
        None = 0,
        Start = 1,
        Cold = 2,
    }

    private EAngryType mEAngryType;
    #endregion

    /// <summary>
    /// Filled by InitInfo from the pet model; ActiveOLStatue recolours each entry for the rage
    /// look.
    /// </summary>
    private List<SkinnedMeshRenderer> mListSkin = new List<SkinnedMeshRenderer>();

    /// <summary>
    /// Selects what ClearInfoData resets: All resets every skill, and each other value resets one
    /// skill.
    /// </summary>
    private enum EClearInfoData
    {
        All = 0,
        A0_Atk = 1,
        A1_AtkCold,
        A2_Run,
        A3_Trample,
        A4_Tail,
        A5_Angry,
    }

    public SEHRidePetSki()
    {
    }

    /// <summary>
    /// Clearing before AddRange means a repeated call replaces the mesh list instead of duplicating
    /// it.
    /// </summary>
    public void InitInfo(SEHRidePet seh)
    {
        mSEH = seh;

        mListSkin.Clear();
        mListSkin.AddRange(seh.pTransModel.GetComponentsInChildren<SkinnedMeshRenderer>());
    }

    /// <summary>
    /// Each skill advances on its own in a fixed order, so one frame can end phases of several
    /// skills.
    /// </summary>
    private void Update()
    {
        AtkLogic();
        RunLogic();
        TrampleLogic();
        TailLogic();
        AngryLogic();
    }

    private void AtkLogic()
    {
        // Atk3 is left out because it ends through the cooldown, not through the combo timer.
        // Example: Atk1 at t=0 with no further tap returns to None once the timer reaches 1.5. A
        // tap at t=1.0 instead gives Atk2 with the timer back at 0.
        if (mEAtkType != EAtkType.None && mEAtkType != EAtkType.Atk3)
        {
            mAtkTimer += Time.deltaTime;
            if (mAtkTimer >= mAtkTotal)
            {
                ClearInfoData(EClearInfoData.A0_Atk);
            }
        }

        // Started by Atk3. When it ends, ResetAtkCold also returns the combo to None through
        // SetAtkColdType.
        if (mEAtkColdType != EAtkColdType.None)
        {
            mAtkColdTimer += Time.deltaTime;
            if (mAtkColdTimer >= mAtkColdTotal)
            {
                ClearInfoData(EClearInfoData.A1_AtkCold);
            }
        }
    }

    /// <summary>
    /// Example: if GetRideRunEftTime gives 2, the timer passes 2 on some frame and Cold begins. The
    /// cold timer then counts up to the run cooldown, and ResetRun zeroes both timers. Any
    /// overshoot past a total is dropped, because the timers restart from 0.
    /// </summary>
    private void RunLogic()
    {
        switch (mERunType)
        {
            case ERunType.Run:
            {
                mRunEftTimer += Time.deltaTime;
                if (mRunEftTimer >= mRunEftTotal)
                {
                    SetRunType(ERunType.Cold);
                }
            }
                break;
            case ERunType.Cold:
            {
                mRunColdTimer += Time.deltaTime;
                if (mRunColdTimer >= mRunColdTotal)
                {
                    ClearInfoData(EClearInfoData.A2_Run);
                }
            }
                break;
        }
    }

    /// <summary>
    /// Only Cold is timed here; trample Start waits for CancelTrampleStatue.
    /// </summary>
    private void TrampleLogic()
    {
        switch (mETrampleType)
        {
            case ETrampleType.Cold:
            {
                mTrampleColdTimer += Time.deltaTime;
                if (mTrampleColdTimer >= mTrampleColdTotal)
                {
                    ClearInfoData(EClearInfoData.A3_Trample);
                }
            }
                break;
        }
    }

    private void TailLogic()
    {
        switch (mETailType)
        {
            case ETailType.Cold:
            {
                mTailColdTimer += Time.deltaTime;
                if (mTailColdTimer >= mTailColdTotal)
                {
                    ClearInfoData(EClearInfoData.A4_Tail);
                }
            }
                break;
        }
    }

    /// <summary>
    /// Start keeps the rage look for mAngryEftTotal seconds. Cold then runs for mAngryColdTotal
    /// with the look off, and afterwards the skill is back at None.
    /// </summary>
    private void AngryLogic()
    {
        switch (mEAngryType)
        {
            case EAngryType.Start:
            {
                mAngryEftTimer += Time.deltaTime;
                if (mAngryEftTimer >= mAngryEftTotal)
                {
                    SetAngryType(EAngryType.Cold);
                }
            }
                break;
            case EAngryType.Cold:
            {
                mAngryColdTimer += Time.deltaTime;
                if (mAngryColdTimer >= mAngryColdTotal)
                {
                    ClearInfoData(EClearInfoData.A5_Angry);
                }
            }
                break;
        }
    }

    private void ClearInfoData(EClearInfoData type)
    {
        switch (type)
        {
            // ResetAtk runs before ResetAtkCold. The cooldown reset also sets the attack to None,
            // which is by then a no-op because of the equality guard.
            case EClearInfoData.All:
            {
                ResetAtk();
                ResetAtkCold();
                ResetRun();
                ResetTrample();
                ResetTail();
                ResetAngry();
            }
                break;
            case EClearInfoData.A0_Atk:
            {
                ResetAtk();
            }
                break;
            case EClearInfoData.A1_AtkCold:
            {
                ResetAtkCold();
            }
                break;
            case EClearInfoData.A2_Run:
            {
                ResetRun();
            }
                break;
            case EClearInfoData.A3_Trample:
            {
                ResetTrample();
            }
                break;
            case EClearInfoData.A4_Tail:
            {
                ResetTail();
            }
                break;
            case EClearInfoData.A5_Angry:
            {
                ResetAngry();
            }
                break;
        }
    }

    /// <summary>
    /// Each Reset helper sets its skill to None. Because of the equality guard in the Set methods,
    /// resetting an idle skill does nothing.
    /// </summary>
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
    
    private void ResetTrample()
    {
        SetTrampleType(ETrampleType.None);
    }
    
    private void ResetTail()
    {
        SetTailType(ETailType.None);
    }
    
    private void ResetAngry()
    {
        SetAngryType(EAngryType.None);
    }

    #region Atk
    private void SetAtkType(EAtkType type)
    {
        // Repeating the current step neither restarts the timer nor replays the animation.
        if (mEAtkType == type)
        {
            return;
        }

        mEAtkType = type;
        mAtkTimer = 0;
        
        switch (type)
        {
            case EAtkType.None:
                break;
            case EAtkType.Atk1:
            {
                mSEH.PlayAtk1Ani();
            }
                break;
            case EAtkType.Atk2:
            {
                mSEH.PlayAtk2Ani();
            }
                break;
            case EAtkType.Atk3:
            {
                mSEH.PlayAtk3Ani();
                // The cooldown starts in the same call. NotiftAkt then returns early until it
                // ends, so there is no step after Atk3.
                SetAtkColdType(EAtkColdType.Start);
            }
                break;
        }
    }

    /// <summary>
    /// Resets the cooldown timer on every change. The None case is how a finished Atk3 combo is
    /// cleared.
    /// </summary>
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
            {
                SetAtkType(EAtkType.None);
            }
                break;
            case EAtkColdType.Start:
            {
            }
                break;
        }
    }
    #endregion

    #region Run
    /// <summary>
    /// The timers are zeroed only at None. Since NotifyRun starts a run only from None, every run
    /// and cooldown counts from 0.
    /// </summary>
    private void SetRunType(ERunType type)
    {
        if (mERunType == type)
        {
            return;
        }

        mERunType = type;

        switch (type)
        {
            case ERunType.None:
            {
                mRunEftTimer = 0;
                mRunColdTimer = 0;
                mSEH.NotifyRunEft(false);
            }
                break;
            case ERunType.Run:
            {
                // The run time is read again at each start, so the value in force at that moment
                // applies.
                mRunEftTotal = SingletonNoMono<SEHDataLibLogic>.Instance.GetRideRunEftTime();
                mSEH.PlayRunAni();
                mSEH.NotifyRunEft(true);
            }
                break;
            case ERunType.Cold:
            {
                mRunColdTotal = SingletonNoMono<SEHDataLibLogic>.Instance.GetRideRunCold();
                // Entering any skill's Cold phase calls NotifyDirectionAni; this is shared by run,
                // trample, tail and rage.
                mSEH.NotifyDirectionAni();
                mSEH.NotifyRunEft(false);
            }
                break;
        }
    }
    #endregion

    #region Trample
    /// <summary>
    /// Start only plays the animation; the cooldown length is read when Cold is entered.
    /// </summary>
    private void SetTrampleType(ETrampleType type)
    {
        if (mETrampleType == type)
        {
            return;
        }

        mETrampleType = type;

        switch (type)
        {
            case ETrampleType.None:
            {
                mTrampleColdTimer = 0;
            }
                break;
            case ETrampleType.Start:
            {
                mSEH.PlayTrampleAni();
            }
                break;
            case ETrampleType.Cold:
            {
                mTrampleColdTotal = SingletonNoMono<SEHDataLibLogic>.Instance.GetRideRoarCold();
                mSEH.NotifyDirectionAni();
            }
                break;
        }
    }
    #endregion

    #region Tail
    private void SetTailType(ETailType type)
    {
        if (mETailType == type)
        {
            return;
        }

        mETailType = type;

        switch (type)
        {
            case ETailType.None:
            {
                mTailColdTimer = 0;
            }
                break;
            case ETailType.Start:
            {
                mSEH.PlayTailAni();
            }
                break;
            case ETailType.Cold:
            {
                mTailColdTotal = SingletonNoMono<SEHDataLibLogic>.Instance.GetTailCold();
                mSEH.NotifyDirectionAni();
            }
                break;
        }
    }
    #endregion

    #region Angry
    /// <summary>
    /// None and Cold both turn the rage look off; only None also zeroes both timers.
    /// </summary>
    private void SetAngryType(EAngryType type)
    {
        if (mEAngryType == type)
        {
            return;
        }

        mEAngryType = type;

        switch (type)
        {
            case EAngryType.None:
            {
                ActiveAngeryEft(false);
                mAngryColdTimer = 0;
                mAngryEftTimer = 0;
            }
                break;
            case EAngryType.Start:
            {
                mAngryEftTotal = SingletonNoMono<SEHDataLibLogic>.Instance.GetViolentEftTotal();
                mSEH.PlayAngryAni();
                ActiveAngeryEft(true);
            }
                break;
            case EAngryType.Cold:
            {
                mAngryColdTotal = SingletonNoMono<SEHDataLibLogic>.Instance.GetViolentColdTotal();
                mSEH.NotifyDirectionAni();
                ActiveAngeryEft(false);
            }
                break;
        }
    }
    #endregion

    #region 公用方法
    /// <summary>
    /// True while a trample or tail swing is in Start. Every Notify method refuses to start a skill
    /// while this holds.
    /// </summary>
    public bool IsUnBreakStatue()
    {
        if (mETrampleType == ETrampleType.Start || mETailType == ETailType.Start)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Accessing Renderer.material gives each renderer its own material instance. Turning on sets
    /// _Color red and _RimPower 10; turning off sets white and 1.
    /// </summary>
    private void ActiveOLStatue(bool value)
    {
        for (var i = 0; i < mListSkin.Count; i++)
        {
            if (value)
            {
                mListSkin[i].material.SetColor("_Color", Color.red);
                mListSkin[i].material.SetFloat("_RimPower", 10f);
            }
            else
            {
                mListSkin[i].material.SetColor("_Color", Color.white);
                mListSkin[i].material.SetFloat("_RimPower", 1f);
            }
        }
    }

    /// <summary>
    /// Both the pet and its rider grow to 1.15. Turning off sets Vector3.one and does not restore
    /// any earlier scale.
    /// </summary>
    private void ActiveAngeryEft(bool value)
    {
        if (value)
        {
            ActiveOLStatue(true);
            mSEH.transform.localScale = Vector3.one * 1.15f;
            mSEH.pPlayer.transform.localScale = Vector3.one * 1.15f;
        }

        else
        {
            ActiveOLStatue(false);
            mSEH.transform.localScale = Vector3.one;
            mSEH.pPlayer.transform.localScale = Vector3.one;
        }
    }
    #endregion

    #region 外部通知
    /// <summary>
    /// Returns every skill to None, which also removes the rage look if rage was active.
    /// </summary>
    public void NotifyReset()
    {
        ClearInfoData(EClearInfoData.All);
    }

    /// <summary>
    /// Energy is checked before a running run is moved into its cooldown, so a refused attack
    /// leaves the run alone. There is no Atk2-to-Atk3 follow-up, because the cooldown check above
    /// already returns.
    /// </summary>
    public void NotiftAkt()
    {
        if (mSEH == null || mEAtkColdType != EAtkColdType.None)
        {
            return;
        }
        
        if (IsUnBreakStatue())
        {
            return;
        }

        if (!mSEH.IsEnoughAtkEne())
        {
            return;
        }

        CancelRunStatue();
        
        switch (mEAtkType)
        {
            case EAtkType.None:
            {
                SetAtkType(EAtkType.Atk1);
            }
                break;
            case EAtkType.Atk1:
            {
                SetAtkType(EAtkType.Atk2);
            }
                break;
            case EAtkType.Atk2:
            {
                SetAtkType(EAtkType.Atk3);
            }
                break;
        }
    }

    /// <summary>
    /// Unlike the phase getters below, these return raw values whatever the current step is.
    /// </summary>
    public float GetAtkTimer()
    {
        return mAtkTimer;
    }
    public float GetAtkTotal()
    {
        return mAtkTotal;
    }
    public int GetAtkType()
    {
        return (int)mEAtkType;
    }
    
    /// <summary>
    /// Starts only from None, so calls during a run or its cooldown are ignored.
    /// </summary>
    public void NotifyRun()
    {
        if (mSEH == null || mERunType != ERunType.None)
        {
            return;
        }
        
        if (IsUnBreakStatue())
        {
            return;
        }

        if (!mSEH.IsEnoughRunEne())
        {
            return;
        }

        SetRunType(ERunType.Run);
    }
    public bool IsRunStatue()
    {
        if (mERunType == ERunType.Run)
        {
            return true;
        }

        return false;
    }
    /// <summary>
    /// Only Run moves to Cold; None and Cold are left unchanged.
    /// </summary>
    public void CancelRunStatue()
    {
        if (mERunType != ERunType.None && mERunType != ERunType.Cold)
        {
            SetRunType(ERunType.Cold);
        }
    }
    /// <summary>
    /// The getters return 0 outside their own phase, so a caller reading progress sees 0 when that
    /// phase is not active.
    /// </summary>
    public float GetRunEftTimer()
    {
        if (mERunType == ERunType.Run)
        {
            return mRunEftTimer;
        }
        return 0;
    }
    public float GetRunEftTotal()
    {
        if (mERunType == ERunType.Run)
        {
            return mRunEftTotal;
        }
        
        return 0;
    }
    public float GetRunColdTimer()
    {
        if (mERunType == ERunType.Cold)
        {
            return mRunColdTimer;
        }
        
        return 0;
    }
    public float GetRunColdTotal()
    {
        if (mERunType == ERunType.Cold)
        {
            return mRunColdTotal;
        }
        
        return 0;
    }

    /// <summary>
    /// These report the same Cold phase and values as IsRunStatue's cooldown getters above.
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

        return 0;
    }
    public float GetRunRollColdTotal()
    {
        if (mERunType == ERunType.Cold)
        {
            return mRunColdTotal;
        }

        return 0;
    }
    
    /// <summary>
    /// IsUnBreakStatue also covers a trample already in Start, so a second trample cannot start
    /// until the first is cancelled and cooled down.
    /// </summary>
    public void NotifyTrample()
    {
        if (mSEH == null || IsUnBreakStatue() || mETrampleType != ETrampleType.None)
        {
            return;
        }

        if (!mSEH.IsEnoughRoarEne())
        {
            return;
        }

        SetTrampleType(ETrampleType.Start);
    }
    public bool IsTrampleStatue()
    {
        if (mETrampleType == ETrampleType.Start)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// This is the only way out of trample Start; without it the skill stays in Start and blocks
    /// every other Notify method.
    /// </summary>
    public void CancelTrampleStatue()
    {
        if (mETrampleType == ETrampleType.Start)
        {
            SetTrampleType(ETrampleType.Cold);
        }
    }

    public bool IsTrampleColdStatue()
    {
        if (mETrampleType == ETrampleType.Cold)
        {
            return true;
        }

        return false;
    }
    public float GetTrampleColdTimer()
    {
        if (mETrampleType == ETrampleType.Cold)
        {
            return mTrampleColdTimer;
        }
        
        return 0;
    }
    public float GetTrampleColdTotal()
    {
        if (mETrampleType == ETrampleType.Cold)
        {
            return mTrampleColdTotal;
        }
        
        return 0;
    }
    
    /// <summary>
    /// Follows the same rules as NotifyTrample: it needs None, no skill in an unbreakable Start,
    /// and enough tail energy.
    /// </summary>
    public void NotifyTail()
    {
        if (mSEH == null || IsUnBreakStatue() || mETailType != ETailType.None)
        {
            return;
        }

        if (!mSEH.IsEnoughTailEne())
        {
            return;
        }

        SetTailType(ETailType.Start);
    }
    public bool IsTailStatue()
    {
        if (mETailType == ETailType.Start)
        {
            return true;
        }
        return false;
    }

    public bool IsTailColdStatue()
    {
        if (mETailType == ETailType.Cold)
        {
            return true;
        }
        return false;
    }
    
    /// <summary>
    /// This is the only way out of tail Start; until it is called, every Notify method is blocked.
    /// </summary>
    public void CancelTailStatue()
    {
        if (mETailType == ETailType.Start)
        {
            SetTailType(ETailType.Cold);
        }
    }
    public float GetTailColdTimer()
    {
        if (mETailType == ETailType.Cold)
        {
            return mTailColdTimer;
        }
        
        return 0;
    }
    public float GetTailColdTotal()
    {
        if (mETailType == ETailType.Cold)
        {
            return mTailColdTotal;
        }
        
        return 0;
    }
    
    public void NotifyAngry()
    {
        if (mSEH == null || IsUnBreakStatue() || mEAngryType != EAngryType.None)
        {
            return;
        }

        if (!mSEH.IsEnoughViolentEne())
        {
            return;
        }

        SetAngryType(EAngryType.Start);
    }
    /// <summary>
    /// Ends rage early; the full cooldown still follows.
    /// </summary>
    public void CancelAngryStatue()
    {
        if (mEAngryType == EAngryType.Start)
        {
            SetAngryType(EAngryType.Cold);
        }
    }
    public bool IsAngryStatue()
    {
        if (mEAngryType == EAngryType.Start)
        {
            return true;
        }

        return false;
    }
    public bool IsAngryColdStatue()
    {
        if (mEAngryType == EAngryType.Cold)
        {
            return true;
        }

        return false;
    }
    public float GetAngryEftTimer()
    {
        if (mEAngryType == EAngryType.Start)
        {
            return mAngryEftTimer;
        }
        
        return 0;
    }
    public float GetAngryEftTotal()
    {
        if (mEAngryType == EAngryType.Start)
        {
            return mAngryEftTotal;
        }
        
        return 0;
    }
    public float GetAngryColdTimer()
    {
        if (mEAngryType == EAngryType.Cold)
        {
            return mAngryColdTimer;
        }
        
        return 0;
    }
    public float GetAngryColdTotal()
    {
        if (mEAngryType == EAngryType.Cold)
        {
            return mAngryColdTotal;
        }
        
        return 0;
    }
    #endregion
}
