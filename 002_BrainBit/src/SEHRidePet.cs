/*
 * Drives a rideable creature that the player sits on. Each fixed step it snaps the player to a
 * ride point, turns the body and sets forward speed from a bit set of held directions, checks the
 * ground below, and moves the CharacterController along the body's own rotation. The Active*
 * methods edit that bit set and pick the looping clip. The Call* methods hand actions to
 * SEHRidePetSki, and the Notify*Ani callbacks raise or drop the flags that freeze movement while a
 * one-off clip plays. A status field gates all the update hooks: None and Die lock them, and
 * OnShow enters Action, which hands the ride to the player after 0.3 seconds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using RewrieteInspector;
using RootMotion.FinalIK;
using UnityEngine;

/// <summary>
/// 骑宠逻辑中控
/// </summary>
public class SEHRidePet : SEHBase
{
    [Rename("尾巴")]
    public Transform pTransTail;

    /// <summary>
    /// Taken with GetComponent rather than added, so it must already be on this object;
    /// OnFixedUpdate moves the body through it.
    /// </summary>
    private CharacterController mController;
    private SEHRidePetAni mSEHAni;
    private SEHRidePetSki mSEHSki;
    private SEHRidePetPhy mSEHPhy;
    private SEHRidePetCol mSEHCol;
    private SEHRidePetEft mSEHEft;
    /// <summary>
    /// Optional. GetAllDirection sets its position weight to 1 while turning and 0 otherwise, and
    /// CallHeadMove does nothing without it.
    /// </summary>
    private AimIK mAimIK;
    private Transform mTransModel;
    /// <summary>
    /// First child of this transform. Its own first child is the model, and it is searched by name
    /// for RidePoint and HeadPoint.
    /// </summary>
    private Transform mTransMixed;
    private Transform mTransRide;
    private Transform mTransHead;

    /// <summary>
    /// Selects which reset ClearInfoData runs; All runs the sibling resets plus every partial
    /// reset.
    /// </summary>
    protected enum EClearInfoData
    {
        All,
        A0_Direction,
        A1_Layer,
        A2_ResetAni,
    }

    /// <summary>
    /// None and Die lock the update hooks and the input methods (see LockStatue); only Action lets
    /// the pet act.
    /// </summary>
    protected enum ESEHActionType
    {
        None,
        Action,

        Die,
    }

    /// <summary>
    /// Starts as None, the enum default, so the pet stays locked until OnShow switches it to
    /// Action.
    /// </summary>
    private ESEHActionType mESEHAction;

    /// <summary>
    /// World-space displacement for one fixed step, rebuilt from mCurVelocity each step.
    /// </summary>
    private Vector3 mMoveDir;
    private Quaternion mCurQuat;
    /// <summary>
    /// Local-space step. z is the signed forward speed from SpeedValLogic and y the fall term from
    /// DoFallingCaculate; it is rotated by the body's rotation before Move.
    /// </summary>
    private Vector3 mCurVelocity;
    /// <summary>
    /// Bit set of held directions, tested as 1 &lt;&lt; (int)EDirectionType; 0 means nothing is
    /// held.
    /// </summary>
    private int mDirectionVal;
    /// <summary>
    /// True while turning in place (left or right held with neither forward nor back). SetVelocityZ
    /// then forces forward speed to zero.
    /// </summary>
    private bool mIsStandRota;
    /// <summary>
    /// These four are caches of mDirectionVal, refreshed by GetAllDirection.
    /// </summary>
    private bool mIsTurnLeft;
    private bool mIsTurnRight;
    private bool mIsTurnForward;
    private bool mIsTurnBack;
    /// <summary>
    /// Forward, back and run values go through GetCaculate before becoming the z step. The rotation
    /// speeds are degrees per second because SwitchDirectionLogic scales them by Time.deltaTime.
    /// </summary>
    private float mSpeedForward = 0.4f;
    private float mSpeedBack = 0.2f;
    private float mSpeedStandRota = 50f;
    private float mSpeedHalfRota = 35f;
    private float mSpeedRun = 0.8f;
    private float mSpeedCurRota = 0;
    /// <summary>
    /// Local offset from which RoadPointSurfaceNormal casts its ray down.
    /// </summary>
    private Vector3 mPosCenter = new Vector3(0f, 0.05f, 0f);

    /// <summary>
    /// Set only through the Notify*Ani callbacks. While any of these is true, LockMove stops
    /// turning, moving and clip changes.
    /// </summary>
    private bool mIsAtkAni;
    private bool mIsEatAni;
    private bool mIsTrampleAni;
    private bool mIsTailAni;
    private bool mIsAngryAni;

    /// <summary>
    /// Fetched lazily from SEHComponent.Instance.pPlayer in RideLogic.
    /// </summary>
    private SEHDragon mPlayer;
    private bool mIsGround;
    /// <summary>
    /// Rewritten by FootEftLogic on every limited update; NotifyFootEft reads it to choose water
    /// footprints.
    /// </summary>
    private EGroundType mEGroundType;

    public SEHRidePetPhy pSEHPhy
    {
        get { return mSEHPhy; }
    }

    public Transform pTransModel
    {
        get { return mTransModel; }
    }

    public bool pIsAtkAni
    {
        get { return mIsAtkAni; }
    }

    public SEHDragon pPlayer
    {
        get { return mPlayer; }
    }

    /// <summary>
    /// Finds the hierarchy by position: child 0 is the mixed root and its child 0 is the model, so
    /// reordering children breaks both lookups. A missing RidePoint or HeadPoint leaves that field
    /// null, and RideLogic, GetAllDirection and CallHeadMove check for null. SEHRidePetSki and
    /// SEHRidePetPhy get this instance, while SEHRidePetCol gets the mixed root.
    /// </summary>
    protected sealed override void OnCreate()
    {
        mTransMixed = mTrans.GetChild(0);
        mTransModel = mTransMixed.GetChild(0);
        mTransRide = mTransMixed.Find("RidePoint");
        mTransHead = mTransMixed.Find("HeadPoint");
        mController = mTrans.GetComponent<CharacterController>();
        mSEHAni = SEHComponent.AddGetComponent<SEHRidePetAni>(mTrans);
        mSEHSki = SEHComponent.AddGetComponent<SEHRidePetSki>(mTrans);
        mSEHSki.InitInfo(this);
        mSEHPhy = SEHComponent.AddGetComponent<SEHRidePetPhy>(mTrans);
        mSEHPhy.InitInfo(this);
        mSEHCol = SEHComponent.AddGetComponent<SEHRidePetCol>(mTrans);
        mSEHCol.InitInfo(mTransMixed);
        mSEHEft = SEHComponent.AddGetComponent<SEHRidePetEft>(mTrans);

        mAimIK = mTrans.GetComponent<AimIK>();
    }

    /// <summary>
    /// Order matters here. Status is already Action when ClearInfoData resets the directions, so
    /// the reset reaches CommonDirectionAni and picks a clip instead of being locked out. The
    /// Action switch also starts the delayed ride grant.
    /// </summary>
    protected override void OnShow()
    {
        SetStatue(ESEHActionType.Action);
        ClearInfoData(EClearInfoData.All);
    }

    /// <summary>
    /// Returns when status is locked, then runs the ride, turn, speed and ground logic. Unless an
    /// action clip locks movement, it rotates the local velocity into world space and moves.
    /// SubFixed runs before the LockMove check, so the rider keeps following the ride point during
    /// attack or eat clips. Example: with the body yawed 90° to face world +X and mCurVelocity (0,
    /// 0, v), the step is (v, 0, 0).
    /// </summary>
    protected override void OnFixedUpdate()
    {
        if (LockStatue()) return;
        SubFixed();
        if (LockMove()) return;
        mCurQuat = mTrans.rotation;
        mMoveDir = mCurQuat * mCurVelocity;
        mController.Move(mMoveDir);
    }

    /// <summary>
    /// Turning runs before speed so SetVelocityZ sees this step's stand-rotation flag; the ground
    /// check comes last and may overwrite y.
    /// </summary>
    private void SubFixed()
    {
        RideLogic();
        SwitchDirectionLogic();
        SpeedValLogic();
        RayGroundLogic();
    }

    /// <summary>
    /// Places the player on RidePoint every fixed step. On the first step without a player it only
    /// fetches one, so placing starts the following step. Without a RidePoint none of this runs.
    /// </summary>
    private void RideLogic()
    {
        if (mTransRide == null) return;
        if (mPlayer == null)
        {
            mPlayer = SEHComponent.Instance.pPlayer;
            return;
        }
        mPlayer.transform.position = mTransRide.position;
        mPlayer.transform.rotation = mTransRide.rotation;
    }

    /// <summary>
    /// Turning alone uses ±50°/s and stops forward motion. Turning while moving uses ±35°/s,
    /// negated when backing. Example: left plus back gives -35, negated to +35, so the body yaws
    /// clockwise seen from above while reversing.
    /// </summary>
    private void SwitchDirectionLogic()
    {
        if (LockMove()) return;
        mIsStandRota = false;
        // Also drives the AimIK weight and head recentring, so the head follows the turn state
        // every step.
        GetAllDirection();
        if (mIsTurnLeft || mIsTurnRight)
        {
            if (!mIsTurnForward && !mIsTurnBack)
            {
                mIsStandRota = true;
                if (mIsTurnLeft)
                {
                    mSpeedCurRota = -mSpeedStandRota;
                }
                else
                {
                    mSpeedCurRota = mSpeedStandRota;
                }
            }
            else
            {
                if (mIsTurnLeft)
                {
                    mSpeedCurRota = -mSpeedHalfRota;
                }
                else
                {
                    mSpeedCurRota = mSpeedHalfRota;
                }

                if (mIsTurnBack)
                {
                    mSpeedCurRota = -1 * mSpeedCurRota;
                }
            }

            // Rotate takes Euler degrees. Inside the fixed step Time.deltaTime is the fixed step
            // length, so 50 at 0.02 s turns 1° per step.
            mTrans.Rotate(mSpeedCurRota * Vector3.up * Time.deltaTime);
        }
    }

    /// <summary>
    /// While running, mSpeedRun is used whichever direction is held; otherwise the speed comes from
    /// forward or back. Both go through SetVelocityZ, so turning in place still zeroes z.
    /// </summary>
    private void SpeedValLogic()
    {
        if (IsRunStatue())
        {
            SetVelocityZ(GetCaculate(mSpeedRun));
        }
        else
        {
            NormalSpeedLogic();
        }
    }

    /// <summary>
    /// extraVal scales the direction speed before GetCaculate; at its default of 1 the direction
    /// speed passes unchanged.
    /// </summary>
    private void NormalSpeedLogic(float extraVal = 1f)
    {
        SetVelocityZ(GetCaculate(GetCurDirectionSpeed() * extraVal));
    }

    private void SetVelocityZ(float value)
    {
        if (mIsStandRota) value = 0f;
        mCurVelocity.z = value;
    }

    /// <summary>
    /// Casts 0.01 units along GetDownDir from the pivot against the fixed layer mask. A miss clears
    /// mIsGround at once. A hit does not set it; RayGroundLogic does that.
    /// </summary>
    private bool RayGroundCheck(float distance = 0.01f)
    {
        bool hitGround = false;
        RaycastHit hit;
        if (Physics.Raycast(mTrans.position, GetDownDir(), out hit, distance, 8192))
        {
            hitGround = true;
        }
        else
        {
            if (mIsGround)
            {
                SetGround(false);
            }
        }

        return hitGround;
    }

    /// <summary>
    /// Acts only while not grounded: a hit sets grounded, and a miss sets the fall velocity. While
    /// grounded, this leaves mCurVelocity untouched.
    /// </summary>
    private void RayGroundLogic()
    {
        bool hitGround = RayGroundCheck();
        if (!mIsGround)
        {
            if (hitGround)
            {
                SetGround(true);
            }
            else
            {
                DoFallingCaculate();
            }
        }
    }

    /// <summary>
    /// Tilts the body to the surface under mPosCenter. direction × normal gives a side vector, and
    /// normal × side gives direction flattened onto the surface; LookRotation uses it with the
    /// normal as up. Example: direction (0,0,1) on normal (0,1,0) gives side (-1,0,0), then (0,0,1)
    /// again. If the 100-unit ray misses, world up is used. A direction parallel to the normal
    /// zeroes both products. The lerp factor deltaTime*3 eases in; at 0.02 s it covers 6% of the
    /// gap per call.
    /// </summary>
    private void RoadPointSurfaceNormal(Vector3 dirction)
    {
        RaycastHit hitInfo;
        Vector3 wPosCenter = mTrans.TransformPoint(mPosCenter);
        bool hitDown = Physics.Raycast(wPosCenter, GetDownDir(), out hitInfo, 100, 8192);
        Vector3 forward = dirction;
        Vector3 normal;
        if (hitDown)
        {
            normal = hitInfo.normal;
        }
        else
        {
            normal = Vector3.up;
        }

        Vector3 fwd = Vector3.Cross(forward, normal);
        Vector3 dir = Vector3.Cross(normal, fwd);

        Quaternion origion = mTrans.rotation;
        Quaternion target = Quaternion.LookRotation(dir, normal);
        mTrans.rotation = Quaternion.Lerp(origion, target, Time.deltaTime * 3f);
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
        if (LockStatue()) return;
    }

    /// <summary>
    /// The footstep ground probe runs on this limited tick, not the fixed one, and the status lock
    /// applies here too.
    /// </summary>
    protected override void OnLimitUpdate()
    {
        if (LockStatue()) return;
        SubLimitUpdate();
    }

    private void SubLimitUpdate()
    {
        FootEftLogic();
    }

    /// <summary>
    /// Resets to Normal on each tick, so Water holds only while a 0.1-unit ray still hits an object
    /// tagged Water.
    /// </summary>
    private void FootEftLogic()
    {
        mEGroundType = EGroundType.Normal;
        RaycastHit hitInfo;
        if (Physics.Raycast(mTrans.position, GetDownDir(), out hitInfo, 0.1f, 8192))
        {
            if (hitInfo.transform != null && hitInfo.transform.gameObject.CompareTag("Water"))
            {
                mEGroundType = EGroundType.Water;
            }
        }
    }

    /// <summary>
    /// A call with the current status returns at once, so coroutines are not started twice. None
    /// plays idle. Action starts the 0.3 s ride grant. Die plays the death clip, makes the player
    /// leave the ride at once and hides this object after 2 s.
    /// </summary>
    protected void SetStatue(ESEHActionType type)
    {
        if (mESEHAction == type) return;
        mESEHAction = type;
        switch (type)
        {
            case ESEHActionType.None:
                PlayIdleAni();
                break;
            case ESEHActionType.Action:
                StartCoroutine(DealyNotifyRole());
                break;
            case ESEHActionType.Die:
                mSEHAni.PlayAni(ERidePetAniType.Die1, 1f, -1f);
                SEHComponent.Instance.pPlayer.DeactiveRide();
                StartCoroutine(DealyNotifyHide());
                break;
        }
    }

    /// <summary>
    /// If the object is disabled within 0.3 s, OnDisable stops this and the ride is never granted.
    /// </summary>
    IEnumerator DealyNotifyRole()
    {
        yield return new WaitForSeconds(0.3f);
        SEHComponent.Instance.pPlayer.ActiveRide(this);
        PlayIdleAni();
    }

    /// <summary>
    /// Deactivating the object triggers OnDisable, which sets status back to None.
    /// </summary>
    IEnumerator DealyNotifyHide()
    {
        yield return new WaitForSeconds(2f);
        mTrans.gameObject.SetActive(false);
    }

    /// <summary>
    /// IsContainDiretion uses the value as a bit index: Forward is 2, Left 4, Right 8 and Back 16.
    /// None's bit is never set; None instead means the set is empty.
    /// </summary>
    private enum EDirectionType
    {
        None,
        Forward,
        Left,
        Right,
        Back,
    }

    /// <summary>
    /// None, through the default branch, clears every bit; any other value ORs in its bit, so
    /// Forward and Left can be held together. For the bits to agree with IsContainDiretion, ToInt
    /// must give the same index as the (int) cast. Each call picks the looping clip again.
    /// </summary>
    private void SetDirectionVal(EDirectionType type)
    {
        switch (type)
        {
            default:
                mDirectionVal = 0;
                break;
            case EDirectionType.Forward:
            case EDirectionType.Left:
            case EDirectionType.Right:
            case EDirectionType.Back:
                mDirectionVal |= 1 << ToInt(type);
                break;
        }

        CommonDirectionAni();
    }

    /// <summary>
    /// None changes no bits but still picks the clip again.
    /// </summary>
    private void RemoveDirectionVal(EDirectionType type)
    {
        switch (type)
        {
            default:
                break;
            case EDirectionType.Forward:
            case EDirectionType.Left:
            case EDirectionType.Right:
            case EDirectionType.Back:
                mDirectionVal &= ~(1 << ToInt(type));
                break;
        }

        CommonDirectionAni();
    }

    /// <summary>
    /// Picks the looping clip from the held directions. With nothing held, it ends running or plays
    /// idle. With something held while running, it keeps the run clip only when forward is held.
    /// When not running, back plays retreat and anything else, including pure left or right, plays
    /// walk. While an action clip plays it is skipped; NotifyAngryAni and NotifyDirectionAni call
    /// it again.
    /// </summary>
    private void CommonDirectionAni()
    {
        if (LockStatue()) return;
        // Runs before the LockMove check, so the cached flags are fresh even when the clip choice
        // is skipped.
        GetAllDirection();
        if (LockMove() || IsUnBreakStatue() || mIsAtkAni) return;
        if (IsContainDiretion(EDirectionType.None))
        {
            if (IsRunStatue())
            {
                CancelRunStatue();
            }
            else
            {
                PlayIdleAni();
            }
        }
        else
        {
            if (IsRunStatue())
            {
                if (mIsTurnForward)
                {
                    PlayRunAni();
                }
                else
                {
                    CancelRunStatue();
                }
            }
            else
            {
                if (mIsTurnBack)
                {
                    PlayRetreatAni();
                }
                else
                {
                    PlayWalkAni();
                }
            }
        }
    }

    /// <summary>
    /// All runs its resets in the order shown. The direction reset picks a clip through
    /// CommonDirectionAni before ResetAni clears the action flags, so a flag still set at that
    /// moment skips that pick.
    /// </summary>
    protected void ClearInfoData(EClearInfoData type, bool isReborn = false)
    {
        switch (type)
        {
            case EClearInfoData.All:
                ResetSEHComponent();
                ResetDirection();
                ResetLayer();
                ResetAni();
                break;
            case EClearInfoData.A0_Direction:
                ResetDirection();
                break;
            case EClearInfoData.A1_Layer:
                ResetLayer();
                break;
            case EClearInfoData.A2_ResetAni:
                ResetAni();
                break;
        }
    }

    /// <summary>
    /// Each sibling reset is null-checked, so this can run before or without those components.
    /// </summary>
    private void ResetSEHComponent()
    {
        if (mSEHSki != null)
        {
            mSEHSki.NotifyReset();
        }

        if (mSEHPhy != null)
        {
            mSEHPhy.NotifyReset();
        }

        if (mSEHCol != null)
        {
            mSEHCol.NotifyReset();
        }
    }

    private void ResetDirection()
    {
        SetDirectionVal(EDirectionType.None);
    }

    /// <summary>
    /// Clears only the grounded flag; the next fixed step's ground ray decides it again.
    /// </summary>
    private void ResetLayer()
    {
        SetGround(false);
    }

    /// <summary>
    /// Clearing these unblocks LockMove and the Call* guards.
    /// </summary>
    private void ResetAni()
    {
        mIsAtkAni = false;
        mIsEatAni = false;
        mIsTrampleAni = false;
        mIsTailAni = false;
        mIsAngryAni = false;
    }

    /// <summary>
    /// True in None and Die; false only in Action.
    /// </summary>
    public bool LockStatue()
    {
        bool isLock = false;
        if (mESEHAction == ESEHActionType.None || mESEHAction == ESEHActionType.Die)
        {
            isLock = true;
        }

        return isLock;
    }

    private bool LockMove()
    {
        if (mIsEatAni || mIsTrampleAni || mIsTailAni || mIsAngryAni || mIsAtkAni)
        {
            return true;
        }

        return false;
    }

    public bool IsUnBreakStatue()
    {
        return false;
    }

    /// <summary>
    /// None matches only an empty set. For None with bits present the mask is 1, which is never
    /// set, so the result is false. Example: mDirectionVal 6 (Forward|Left) contains Left (4) but
    /// not Back (16).
    /// </summary>
    private bool IsContainDiretion(EDirectionType type)
    {
        bool isContain = false;
        int val = 1 << (int) type;
        if (mDirectionVal == 0 && type == EDirectionType.None)
        {
            isContain = true;
        }
        else if ((mDirectionVal & val) == val)
        {
            isContain = true;
        }

        return isContain;
    }

    /// <summary>
    /// Turning enables AimIK fully. Otherwise AimIK is switched off and HeadPoint's local x goes
    /// back to 0, which undoes CallHeadMove.
    /// </summary>
    private void GetAllDirection()
    {
        mIsTurnLeft = IsContainDiretion(EDirectionType.Left);
        mIsTurnRight = IsContainDiretion(EDirectionType.Right);
        mIsTurnForward = IsContainDiretion(EDirectionType.Forward);
        mIsTurnBack = IsContainDiretion(EDirectionType.Back);
        if (mIsTurnLeft || mIsTurnRight)
        {
            if (mAimIK != null)
            {
                mAimIK.GetIKSolver().SetIKPositionWeight(1f);
            }
        }
        else
        {
            if (mAimIK != null)
            {
                mAimIK.GetIKSolver().SetIKPositionWeight(0f);
            }

            if (mTransHead != null)
            {
                var tempPos = mTransHead.localPosition;
                tempPos.x = 0;
                mTransHead.localPosition = tempPos;
            }
        }
    }

    /// <summary>
    /// Forward is checked first, though the Active methods keep forward and back from being held
    /// together. Left or right alone gives 0. Back is negative: -0.2 before GetCaculate.
    /// </summary>
    private float GetCurDirectionSpeed()
    {
        float speedVal = 0;

        if (mIsTurnForward)
        {
            speedVal = mSpeedForward;
        }
        else if (mIsTurnBack)
        {
            speedVal = -mSpeedBack;
        }
        else
        {
            speedVal = 0;
        }

        return speedVal;
    }

    /// <summary>
    /// A BoxCastAll over zero distance, with half extents 0.3, centred 0.3 ahead and using the
    /// fixed layer mask. It returns true on the first collider named Recevier. The box uses
    /// Quaternion.identity, so it stays world-aligned whichever way the body faces.
    /// </summary>
    public bool IsCloseStatue()
    {
        bool isClose = false;
        var hitPts = Physics.BoxCastAll(mTrans.position + mTrans.forward * 0.3f, Vector3.one * 0.3f, mTrans.forward,
            Quaternion.identity, 0f, 16384);
        for (int i = 0, iMax = hitPts.Length; i < iMax; i++)
        {
            if (hitPts[i].collider.name.Equals("Recevier"))
            {
                isClose = true;
                break;
            }
        }

        return isClose;
    }

    /// <summary>
    /// Falls back to this pet's own transform when SEHRidePetCol is absent.
    /// </summary>
    public Transform GetTransRec()
    {
        if (mSEHCol != null)
        {
            return mSEHCol.GetTransRec();
        }

        return mTrans;
    }

    /// <summary>
    /// Assigns rather than adds to y, so every ungrounded step falls at the same GetCaculate(3)
    /// rate and does not accelerate.
    /// </summary>
    private void DoFallingCaculate()
    {
        mCurVelocity.y = -GetCaculate(3f);
    }

    public void SetGround(bool value)
    {
        mIsGround = value;
    }

    private enum EGroundType
    {
        Normal,
        Water,
    }

    ////////////////////////////////////////////////////////////
    public bool IsActionStatue()
    {
        // With only three statuses, this is the exact inverse of LockStatue.
        if (mESEHAction == ESEHActionType.Action)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Only trample, tail and angry block this; a running attack or eat clip does not.
    /// </summary>
    public bool IsCanAtk()
    {
        bool isCan = true;
        if (mIsTrampleAni || mIsTailAni || mIsAngryAni)
        {
            isCan = false;
        }

        return isCan;
    }

    /// <summary>
    /// The Reset variants pass 0 instead of -1 as the last argument and send no ride event.
    /// </summary>
    public void PlayResetIdleAni()
    {
        if (mSEHAni != null)
        {
            mSEHAni.PlayAni(ERidePetAniType.Idle, 1f, 0);
        }
    }

    public void PlayResetWalkAni()
    {
        if (mSEHAni != null)
        {
            mSEHAni.PlayAni(ERidePetAniType.Walk, 1f, 0);
        }
    }

    public void PlayResetRetreatAni()
    {
        if (mSEHAni != null)
        {
            mSEHAni.PlayAni(ERidePetAniType.Retreat, 1f, 0);
        }
    }

    /// <summary>
    /// Each Play*Ani below sends the matching SEHComponent ride event, but only when the animation
    /// component exists.
    /// </summary>
    public void PlayIdleAni()
    {
        if (mSEHAni != null)
        {
            mSEHAni.PlayAni(ERidePetAniType.Idle, 1f, -1);
            SEHComponent.Instance.NotifyRideEvent(SEHComponent.ERideEvent.Idle);
        }
    }

    public void PlayWalkAni()
    {
        if (mSEHAni != null)
        {
            mSEHAni.PlayAni(ERidePetAniType.Walk, 1f, -1);
            SEHComponent.Instance.NotifyRideEvent(SEHComponent.ERideEvent.Walk);
        }
    }

    public void PlayRetreatAni()
    {
        if (mSEHAni != null)
        {
            mSEHAni.PlayAni(ERidePetAniType.Retreat, 1f, -1);
            SEHComponent.Instance.NotifyRideEvent(SEHComponent.ERideEvent.Retreat);
        }
    }

    public void PlayRunAni()
    {
        if (mSEHAni != null)
        {
            mSEHAni.PlayAni(ERidePetAniType.Quickly, 1f, -1);
            SEHComponent.Instance.NotifyRideEvent(SEHComponent.ERideEvent.Quickly);
        }
    }

    public void PlayAtk1Ani()
    {
        if (mSEHAni != null)
        {
            mSEHAni.PlayAni(ERidePetAniType.Atk1, 1f, -1);
            SEHComponent.Instance.NotifyRideEvent(SEHComponent.ERideEvent.Atk1);
        }
    }

    public void PlayAtk2Ani()
    {
        if (mSEHAni != null)
        {
            mSEHAni.PlayAni(ERidePetAniType.Atk2, 1f, -1);
            SEHComponent.Instance.NotifyRideEvent(SEHComponent.ERideEvent.Atk2);
        }
    }

    public void PlayAtk3Ani()
    {
        if (mSEHAni != null)
        {
            mSEHAni.PlayAni(ERidePetAniType.Atk3, 1f, -1);
            SEHComponent.Instance.NotifyRideEvent(SEHComponent.ERideEvent.Atk3);
        }
    }

    /// <summary>
    /// Plays the Roar clip and event. The roar effect fires even without the animation component.
    /// </summary>
    public void PlayTrampleAni()
    {
        if (mSEHAni != null)
        {
            mSEHAni.PlayAni(ERidePetAniType.Roar, 1f, -1);
            SEHComponent.Instance.NotifyRideEvent(SEHComponent.ERideEvent.Roar);
        }

        NotifyRoarEft();
    }

    public void PlayTailAni()
    {
        if (mSEHAni != null)
        {
            mSEHAni.PlayAni(ERidePetAniType.Tail, 1f, -1);
            SEHComponent.Instance.NotifyRideEvent(SEHComponent.ERideEvent.Tail);
        }

        // As with trample, the effect fires whether or not the animation component exists.
        NotifyTailEft();
    }

    public void PlayAngryAni()
    {
        if (mSEHAni != null)
        {
            mSEHAni.PlayAni(ERidePetAniType.Violent, 1f, -1);
            SEHComponent.Instance.NotifyRideEvent(SEHComponent.ERideEvent.Violent);
        }
    }

    public void PlayEatAni()
    {
        if (mSEHAni != null)
        {
            mSEHAni.PlayAni(ERidePetAniType.Collect, 1f, -1);
            SEHComponent.Instance.NotifyRideEvent(SEHComponent.ERideEvent.Collect);
        }
    }

    ////////////////////////////////////////////////////////////

    public void ActiveStand()
    {
        // Clears the directions only when something is held. It has no status check;
        // CommonDirectionAni applies the lock itself.
        if (mDirectionVal != 0)
        {
            SetDirectionVal(EDirectionType.None);
        }
    }

    /// <summary>
    /// A press is ignored while locked or already held, so a repeated press doesn't replay the
    /// clip. A release always clears the bit, even while locked, so no direction stays stuck.
    /// </summary>
    public void ActiveForward(bool isActive)
    {
        if (isActive)
        {
            if (LockStatue() || IsContainDiretion(EDirectionType.Forward)) return;
            ForwardBehavior();
        }
        else
        {
            RemoveDirectionVal(EDirectionType.Forward);
        }
    }

    /// <summary>
    /// Back is dropped first so forward and back never coexist. Each step picks a clip, and the
    /// second pick is the one that stays.
    /// </summary>
    private void ForwardBehavior()
    {
        RemoveDirectionVal(EDirectionType.Back);
        SetDirectionVal(EDirectionType.Forward);
    }

    /// <summary>
    /// Same pattern as ActiveForward, mirrored for back.
    /// </summary>
    public void ActiveBack(bool isActive)
    {
        if (isActive)
        {
            if (LockStatue() || IsContainDiretion(EDirectionType.Back)) return;
            BackBehavior();
        }
        else
        {
            RemoveDirectionVal(EDirectionType.Back);
        }
    }

    private void BackBehavior()
    {
        RemoveDirectionVal(EDirectionType.Forward);
        SetDirectionVal(EDirectionType.Back);
    }

    public void ActiveLeft(bool isActive)
    {
        if (isActive)
        {
            if (LockStatue() || IsContainDiretion(EDirectionType.Left)) return;

            LeftBehavior();
        }
        else
        {
            RemoveDirectionVal(EDirectionType.Left);
        }
    }

    /// <summary>
    /// Left and right are kept exclusive in the same way as forward and back.
    /// </summary>
    private void LeftBehavior()
    {
        RemoveDirectionVal(EDirectionType.Right);
        SetDirectionVal(EDirectionType.Left);
    }

    public void ActiveRight(bool isActive)
    {
        if (isActive)
        {
            if (LockStatue() || IsContainDiretion(EDirectionType.Right)) return;
            RightBehavior();
        }
        else
        {
            RemoveDirectionVal(EDirectionType.Right);
        }
    }

    private void RightBehavior()
    {
        RemoveDirectionVal(EDirectionType.Left);
        SetDirectionVal(EDirectionType.Right);
    }

    /// <summary>
    /// Blocked while locked, while eating, or while SEHFightLogic.pIsAtkFightHit is 1. NotifyAktAni
    /// sets it to 1 when an attack clip starts and to 2 when it ends, so a new attack waits for the
    /// last one. With no SEHFightLogic instance, only the first two checks apply.
    /// </summary>
    public void CallAtk()
    {
        if (LockStatue() || mSEHSki == null) return;
        if (mIsEatAni) return;
        bool isCanAtk = true;
        if (SEHFightLogic.Instance != null && SEHFightLogic.Instance.pIsAtkFightHit == 1)
        {
            isCanAtk = false;
        }

        if (!isCanAtk) return;
        mSEHSki.NotiftAkt();
    }

    /// <summary>
    /// The eat guard depends on NotifyEatAni having set mIsEatAni, while the heal happens here, on
    /// the call itself.
    /// </summary>
    public void CallEat()
    {
        if (LockStatue()) return;
        if (mIsEatAni) return;
        PlayEatAni();
        PlusEat();
    }

    /// <summary>
    /// Acts only when forward was held at the last GetAllDirection. It enables the front trigger
    /// before asking SEHRidePetSki to run.
    /// </summary>
    public void CallRun()
    {
        if (LockStatue() || mSEHSki == null) return;
        if (mSEHCol == null) return;
        if (mIsTurnForward)
        {
            mSEHCol.ActiveFrontTrigger(true);
            mSEHSki.NotifyRun();
        }
    }

    /// <summary>
    /// Each of these guards checks its own clip flag, so the same action can't restart while its
    /// clip is playing.
    /// </summary>
    public void CallTrample()
    {
        if (LockStatue() || mSEHSki == null) return;
        if (mIsTrampleAni) return;
        mSEHSki.NotifyTrample();
    }

    public void CallTail()
    {
        if (LockStatue() || mSEHSki == null) return;
        if (mIsTailAni) return;
        mSEHSki.NotifyTail();
    }

    public void CallAngry()
    {
        if (LockStatue() || mSEHSki == null) return;
        if (mIsAngryAni) return;
        mSEHSki.NotifyAngry();
    }

    /// <summary>
    /// Clamps offset to [-7, 7], then sets HeadPoint's local x to offset × 0.05, so the shift is at
    /// most 0.35. Example: 10 becomes 7, which gives 0.35. GetAllDirection sets x back to 0
    /// whenever no turn is held.
    /// </summary>
    public void CallHeadMove(float offset)
    {
        if (mAimIK == null) return;
        if (mTransHead == null) return;
        if (offset >= 7f)
        {
            offset = 7f;
        }
        else if (offset <= -7f)
        {
            offset = -7f;
        }

        var tempPos = mTransHead.localPosition;
        tempPos.x = offset * 0.05f;
        mTransHead.localPosition = tempPos;
    }

    /// <summary>
    /// Ignored unless status is Action. Without SEHRidePetPhy the pet dies outright; otherwise it
    /// dies only when IsEnoughReduceHp(damageVal) returns true, and a revive tip is shown first.
    /// </summary>
    public void Die(int damageVal = 1)
    {
        if (LockStatue()) return;
        if (mSEHPhy == null)
        {
            SetStatue(ESEHActionType.Die);
        }
        else
        {
            if (mSEHPhy.IsEnoughReduceHp(damageVal))
            {
                UIManager.Instance.ShowTip(null, null, EnumDataDef.TipType.Confirm, "在地图标识的地方拾取血瓶，可以复活你的恐龙！");
                SetStatue(ESEHActionType.Die);
            }
        }
    }

    public void PlusHp(int value = 1)
    {
        if (mSEHPhy != null)
        {
            mSEHPhy.PlusHp(value);
        }
    }

    /// <summary>
    /// Heals 20% of total HP, truncated toward zero: a total of 47 gives 9.4, so 9. It also passes
    /// 10 to PlshHun.
    /// </summary>
    private void PlusEat()
    {
        if (mSEHPhy != null)
        {
            mSEHPhy.PlusHp((int) (0.2 * mSEHPhy.pTotalHp));
            mSEHPhy.PlshHun(10);
        }
    }

    /// <summary>
    /// Returns 0 when there is no SEHRidePetPhy; GetTotalHp does the same.
    /// </summary>
    public int GetHp()
    {
        if (mSEHPhy != null)
        {
            return mSEHPhy.pHp;
        }

        return 0;
    }

    public int GetTotalHp()
    {
        if (mSEHPhy != null)
        {
            return mSEHPhy.pTotalHp;
        }

        return 0;
    }

    /// <summary>
    /// This and the skill getters below forward to SEHRidePetSki and return false or 0 when it is
    /// absent.
    /// </summary>
    public bool IsRunStatue()
    {
        if (mSEHSki != null)
        {
            return mSEHSki.IsRunStatue();
        }

        return false;
    }

    public void CancelRunStatue()
    {
        if (mSEHSki != null)
        {
            mSEHSki.CancelRunStatue();
        }
    }

    public float GetRunEftTimer()
    {
        if (mSEHSki != null)
        {
            return mSEHSki.GetRunEftTimer();
        }

        return 0;
    }

    public float GetRunEftTotal()
    {
        if (mSEHSki != null)
        {
            return mSEHSki.GetRunEftTotal();
        }

        return 0;
    }

    public bool IsRunRollColdStaute()
    {
        if (mSEHSki != null)
        {
            return mSEHSki.IsRunRollColdStatue();
        }

        return false;
    }

    public float GetRunRollColdTimer()
    {
        if (mSEHSki != null)
        {
            return mSEHSki.GetRunRollColdTimer();
        }

        return 0;
    }

    public float GetRunRollColdTotal()
    {
        if (mSEHSki != null)
        {
            return mSEHSki.GetRunRollColdTotal();
        }

        return 0;
    }

    public bool IsTrampleStatue()
    {
        if (mSEHSki != null)
        {
            return mSEHSki.IsTrampleStatue();
        }

        return false;
    }

    public bool IsTrampleColdStatue()
    {
        if (mSEHSki != null)
        {
            return mSEHSki.IsTrampleColdStatue();
        }

        return false;
    }

    public float GetTrampleColdTimer()
    {
        if (mSEHSki != null)
        {
            return mSEHSki.GetTrampleColdTimer();
        }

        return 0;
    }

    public float GetTrampleColdTotal()
    {
        if (mSEHSki != null)
        {
            return mSEHSki.GetTrampleColdTotal();
        }

        return 0;
    }

    public bool IsTailStatue()
    {
        if (mSEHSki != null)
        {
            return mSEHSki.IsTailStatue();
        }

        return false;
    }

    public bool IsTailColdStatue()
    {
        if (mSEHSki != null)
        {
            return mSEHSki.IsTailColdStatue();
        }

        return false;
    }

    public float GetTailColdTimer()
    {
        if (mSEHSki != null)
        {
            return mSEHSki.GetTailColdTimer();
        }

        return 0f;
    }

    public float GetTailColdTotal()
    {
        if (mSEHSki != null)
        {
            return mSEHSki.GetTailColdTotal();
        }

        return 0f;
    }

    public bool IsAngryStatue()
    {
        if (mSEHSki != null)
        {
            return mSEHSki.IsAngryStatue();
        }

        return false;
    }

    public bool IsAngryColdStatue()
    {
        if (mSEHSki != null)
        {
            return mSEHSki.IsAngryColdStatue();
        }

        return false;
    }

    public float GetAngryEftTimer()
    {
        if (mSEHSki != null)
        {
            return mSEHSki.GetAngryEftTimer();
        }

        return 0f;
    }

    public float GetAngryEftTotal()
    {
        if (mSEHSki != null)
        {
            return mSEHSki.GetAngryEftTotal();
        }

        return 0f;
    }

    public float GetAngryColdTimer()
    {
        if (mSEHSki != null)
        {
            return mSEHSki.GetAngryColdTimer();
        }

        return 0f;
    }

    public float GetAngryColdTotal()
    {
        if (mSEHSki != null)
        {
            return mSEHSki.GetAngryColdTotal();
        }

        return 0f;
    }

    /// <summary>
    /// Also sets SEHFightLogic.pIsAtkFightHit: 1 while the attack clip runs, which blocks CallAtk,
    /// and 2 when it ends.
    /// </summary>
    public void NotifyAktAni(bool isActive)
    {
        mIsAtkAni = isActive;
        if (isActive)
        {
            if (SEHFightLogic.Instance != null)
            {
                SEHFightLogic.Instance.pIsAtkFightHit = 1;
            }
        }
        else
        {
            if (SEHFightLogic.Instance != null)
            {
                SEHFightLogic.Instance.pIsAtkFightHit = 2;
            }
        }
    }

    public void NotifyDirectionAni()
    {
        CommonDirectionAni();
    }

    public void NotifyEatAni(bool isActive)
    {
        mIsEatAni = isActive;
    }

    /// <summary>
    /// When the clip ends, the trample state in SEHRidePetSki is cancelled too; no new clip is
    /// picked here.
    /// </summary>
    public void NotifyTrampleAni(bool isActive)
    {
        mIsTrampleAni = isActive;
        if (!isActive && mSEHSki != null)
        {
            mSEHSki.CancelTrampleStatue();
        }
    }

    public void NotifyTailAni(bool isActive)
    {
        mIsTailAni = isActive;
        if (!isActive && mSEHSki != null)
        {
            mSEHSki.CancelTailStatue();
        }
    }

    /// <summary>
    /// When the clip ends, the looping clip is picked again so held directions get their walk,
    /// retreat or run animation back.
    /// </summary>
    public void NotifyAngryAni(bool isActive)
    {
        mIsAngryAni = isActive;
        if (!mIsAngryAni)
        {
            NotifyDirectionAni();
        }
    }

    /// <summary>
    /// Running is cancelled only when it is active; other states are left alone.
    /// </summary>
    public void NotifyColObstacle()
    {
        if (mSEHSki != null && mSEHSki.IsRunStatue())
        {
            CancelRunStatue();
        }
    }

    /// <summary>
    /// Each of these compares energy with a cost from SEHDataLibLogic and returns false when there
    /// is no SEHRidePetPhy.
    /// </summary>
    public bool IsEnoughAtkEne()
    {
        if (mSEHPhy == null) return false;
        return mSEHPhy.IsEnoughEne(SEHDataLibLogic.Instance.GetRideAtkCostEnergy());
    }

    public bool IsEnoughRunEne()
    {
        if (mSEHPhy == null) return false;
        return mSEHPhy.IsEnoughEne(SEHDataLibLogic.Instance.GetRideRunCostEnergy());
    }

    public bool IsEnoughRoarEne()
    {
        if (mSEHPhy == null) return false;
        return mSEHPhy.IsEnoughEne(SEHDataLibLogic.Instance.GetRideRoarCostEnergy());
    }

    public bool IsEnoughTailEne()
    {
        if (mSEHPhy == null) return false;
        return mSEHPhy.IsEnoughEne(SEHDataLibLogic.Instance.GetTailCostEnergy());
    }

    public bool IsEnoughViolentEne()
    {
        if (mSEHPhy == null) return false;
        return mSEHPhy.IsEnoughEne(SEHDataLibLogic.Instance.GetViolentCostEnergy());
    }

    public float GetAniNormalized(string aniName)
    {
        if (mSEHAni != null)
        {
            return mSEHAni.GetAniNormalized(aniName);
        }

        return 0f;
    }

    /// <summary>
    /// Shows a water footprint only when the last FootEftLogic probe found Water. On other ground,
    /// any call hides both feet, so the visible flag has no effect there.
    /// </summary>
    public void NotifyFootEft(bool isLeft, bool visible, Vector3 pos)
    {
        if (mSEHEft == null) return;
        if (mEGroundType == EGroundType.Water)
        {
            mSEHEft.ActvieWaterEft(isLeft, visible, pos);
        }
        else
        {
            NotifyHideAllFootEft();
        }
    }

    public void NotifyRunEft(bool visible)
    {
        if (mSEHEft == null) return;
        mSEHEft.ActvieRunEft(visible);
    }

    /// <summary>
    /// Calls the water effect for each foot with visible false.
    /// </summary>
    public void NotifyHideAllFootEft()
    {
        if (mSEHEft == null) return;
        mSEHEft.ActvieWaterEft(true, false, Vector3.zero);
        mSEHEft.ActvieWaterEft(false, false, Vector3.zero);
    }

    public void NotifyRoarEft()
    {
        if (mSEHEft != null)
        {
            mSEHEft.ActiveRoarEft();
        }
    }

    public void NotifyTailEft()
    {
        if (mSEHEft != null)
        {
            mSEHEft.ActiveTailEft();
        }
    }

    public void NotifyRecycle()
    {
    }

    /// <summary>
    /// Sets status to None, which locks updates and plays idle, then stops any pending ride or hide
    /// coroutine and all invokes. Because SetStatue skips a repeated status, the next OnShow's
    /// switch to Action counts as a change and starts the ride grant again.
    /// </summary>
    private void OnDisable()
    {
        SetStatue(ESEHActionType.None);
        StopAllCoroutines();
        CancelInvoke();
    }
}
