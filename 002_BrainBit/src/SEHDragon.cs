using RootMotion.FinalIK;
using RewrieteInspector;
using UnityEngine;

public class SEHDragon : SEHBase, SEHComponent.IUpdateRideEvent
{
    private CharacterController mController;

    /// <summary>
    /// Forward and back speeds go through GetCaculate before they become the z of mCurVelocity;
    /// back is negated in GetCurDirectionSpeed, so walking back yields -0.2 before GetCaculate.
    /// </summary>
    private float mSpeedForward = 0.4f;

    private float mSpeedBack = 0.2f;

    /// <summary>
    /// Yaw rates in degrees per second for Transform.Rotate: the stand rate applies when only left
    /// or right is held, the half rate when a turn is combined with forward or back.
    /// </summary>
    private float mSpeedStandRota = 50f;

    private float mSpeedHalfRota = 35f;

    private float mSpeedLR = 0.4f;

    /// <summary>
    /// Run and sprint speeds replace the direction speed in SpeedValLogic, and they apply even when
    /// forward is not held.
    /// </summary>
    private float mSpeedRun = 0.6f;

    private float mSpeedSprint = 0.6f;

    private float mRollSpeed = 5f;

    /// <summary>
    /// Two animation drivers: mSEHAni plays the on-foot clips and mSEHAni_0 plays the riding and
    /// downed clips, and SetWeaponType turns exactly one of their animators on.
    /// </summary>
    protected SEHDragonAni mSEHAni;

    protected SEHDragonAni_0 mSEHAni_0;

    protected SEHDragonPhy mSEHPhy;

    protected SEHDragonSki mSEHSki;

    protected SEHDragonCol mSEHCol;

    protected SEHDragonEft mSEHEft;

    /// <summary>
    /// Index 0 and index 1 of the AimIK components on this object; mCurAimIK tracks whichever one
    /// SetWeaponType last enabled.
    /// </summary>
    private AimIK mAimIK;

    private AimIK mAimIK_0;

    private AimIK mCurAimIK;

    [Rename("近战装备")]
    public Transform[] pTransClose;

    [Rename("远程装备")]
    public Transform[] pTransFar;

    private Transform mTransModel;

    private Transform mTransMixed;

    private Transform mTransRideArrow;

    private Transform mTransRoleArrow;

    /// <summary>
    /// Current action state; its default value is None, which LockStatue treats as locked until
    /// something calls SetStatue with Action or Reborn.
    /// </summary>
    private SEHDragon.ESEHActionType mESEHAction;

    /// <summary>
    /// mCurVelocity is a local-space displacement (z forward, y vertical) that OnFixedUpdate
    /// rotates by the current rotation into mMoveDir.
    /// </summary>
    private Vector3 mMoveDir;

    private Quaternion mCurQuat;

    private Vector3 mCurVelocity;

    /// <summary>
    /// Bitmask of held directions; IsContainDiretion tests bit 1 &lt;&lt; (int)type, so for example
    /// forward plus left reads as 2 | 4 = 6.
    /// </summary>
    private int mDirectionVal;

    /// <summary>
    /// Set from mDirectionVal by GetAllDirection; mIsStandRota marks a turn in place, which forces
    /// the z and x velocity to zero.
    /// </summary>
    private bool mIsStandRota;

    private bool mIsTurnLeft;

    private bool mIsTurnRight;

    private bool mIsTurnForward;

    private bool mIsTurnBack;

    private float mSpeedCurRota;

    /// <summary>
    /// Read only by NotifyRollAni: the value 2 yaws the mixed child -90 degrees during a roll, and
    /// any other value yaws it +90.
    /// </summary>
    private int mRecordRollDir;

    private bool mIsAtkAni;

    private bool mIsSprintMove;

    private bool mIsEatAni;

    private bool mIsWeaponAni;

    private bool mIsShootAni;

    private bool mIsDownAni;

    private SEHDragon.EWeaponType mEWeaponType;

    /// <summary>
    /// Seconds spent walking forward, used by RunLogic to request a run after 0.5 s.
    /// </summary>
    private float mWalkTimer;

    /// <summary>
    /// Rider's mount motion as reported by UpdateRideEvent: 0 idle, 1 any other event, 2 retreat.
    /// PlayAtk0Ani picks the overlay from it, and CallRideShoot refuses to shoot at 2.
    /// </summary>
    private int mRideIdle;

    protected SEHRidePet mSEHRide;

    private bool mIsGround;

    private SEHDragon.EGroundType mEGroundType;

    /// <summary>
    /// Set by Reborn just before SetStatue(Reborn) reads it, so it decides whether the respawn also
    /// moves to the spawn position.
    /// </summary>
    private bool mIsRanReborn;

    public bool pIsShootAni
    {
        get
        {
            return this.mIsShootAni;
        }
    }

    public SEHRidePet pSEHRidePet
    {
        get
        {
            return this.mSEHRide;
        }
    }

    protected sealed override void OnCreate()
    {
        // The hierarchy must have a first child (the mixed node that NotifyRollAni yaws), and that
        // child must have its own first child (the model).
        this.mTransMixed = this.mTrans.GetChild(0);
        this.mTransModel = this.mTransMixed.GetChild(0);
        this.mTransRideArrow = this.mTrans.Find("RideArrowPoint");
        this.mTransRoleArrow = this.mTrans.Find("RoleArrowPoint");
        this.mController = this.mTrans.GetComponent<CharacterController>();
        // Helper components are added or fetched here, and the ones that need a back-reference get
        // InitInfo before RewriteOnCreate runs.
        this.mSEHAni = SEHComponent.AddGetComponent<SEHDragonAni>(this.mTrans);
        this.mSEHAni_0 = SEHComponent.AddGetComponent<SEHDragonAni_0>(this.mTrans);
        this.mSEHPhy = SEHComponent.AddGetComponent<SEHDragonPhy>(this.mTrans);
        this.mSEHPhy.InitInfo(this);
        this.mSEHSki = SEHComponent.AddGetComponent<SEHDragonSki>(this.mTrans);
        this.mSEHSki.InitInfo(this);
        this.mSEHCol = SEHComponent.AddGetComponent<SEHDragonCol>(this.mTrans);
        this.mSEHCol.InitInfo(this.mTransMixed);
        this.mSEHEft = SEHComponent.AddGetComponent<SEHDragonEft>(this.mTrans);
        // Needs at least two AimIK components on this object; both start disabled, and only
        // SetWeaponType enables one.
        this.mAimIK = this.mTrans.GetComponents<AimIK>()[0];
        this.mAimIK.enabled = false;
        this.mAimIK_0 = this.mTrans.GetComponents<AimIK>()[1];
        this.mAimIK_0.enabled = false;
        // Hook for derived classes, called last so that every helper component is already in
        // place.
        this.RewriteOnCreate();
    }

    protected virtual void RewriteOnCreate()
    {
    }

    protected sealed override void OnShow()
    {
        // SetStatue ignores a state equal to the current one, so this call plays the idle clip
        // only when the object was left in a state other than None.
        this.SetStatue(SEHDragon.ESEHActionType.None);
        this.ClearInfoData(SEHDragon.EClearInfoData.All, false);
        // Paired with the unregister in OnDisable so that ride events reach only shown instances.
        SingletonNoMono<SEHComponent>.Instance.RegisterRideNotify(this);
    }

    protected sealed override void OnFixedUpdate()
    {
        // Direction, speed and ground logic and the Move call run only in Action or Reborn, so in
        // Ride, Die, Down, Victory and None the controller is not moved here.
        if (this.LockStatue())
        {
            return;
        }
        this.SubFixed();
        // During attacks, shooting, eating, weapon swaps and avoid or final skills, velocity is
        // still updated but not applied.
        if (!this.LockMove())
        {
            this.mCurQuat = this.mTrans.rotation;
            // mCurVelocity is applied as a displacement per fixed step without a time factor, so
            // its size is a per-step distance.
            this.mMoveDir = this.mCurQuat * this.mCurVelocity;
            this.mController.Move(this.mMoveDir);
        }
    }

    /// <summary>
    /// Order matters: directions first, because SetVelocityZ reads mIsStandRota, which
    /// SwitchDirectionLogic computes in the same step.
    /// </summary>
    private void SubFixed()
    {
        this.SwitchDirectionLogic();
        this.SpeedValLogic();
        this.RayGroundLogic();
    }

    private void SwitchDirectionLogic()
    {
        // mIsStandRota is cleared every step, so in-place turning lasts only while left or right
        // is held with neither forward nor back.
        this.mIsStandRota = false;
        this.GetAllDirection();
        if (this.mIsTurnLeft || this.mIsTurnRight)
        {
            if (!this.mIsTurnForward && !this.mIsTurnBack)
            {
                this.mIsStandRota = true;
                if (this.mIsTurnLeft)
                {
                    this.mSpeedCurRota = -this.mSpeedStandRota;
                }
                else
                {
                    this.mSpeedCurRota = this.mSpeedStandRota;
                }
            }
            else
            {
                if (this.mIsTurnLeft)
                {
                    this.mSpeedCurRota = -this.mSpeedHalfRota;
                }
                else
                {
                    this.mSpeedCurRota = this.mSpeedHalfRota;
                }
                // Reversing the turn sign while backing makes left+back yaw by +35 deg/s rather
                // than -35, like a reversing vehicle.
                if (this.mIsTurnBack)
                {
                    this.mSpeedCurRota *= -1f;
                }
            }
            // Inside FixedUpdate, Time.deltaTime returns the fixed timestep, so at 0.02 s a stand
            // turn yaws 50 * 0.02 = 1 degree per step.
            this.mTrans.Rotate(this.mSpeedCurRota * Vector3.up * Time.deltaTime);
        }
    }

    private void SpeedValLogic()
    {
        // Priority: the run state wins, then sprint, but sprint only once ActiveSprintMove(true)
        // has been called; otherwise the held direction picks forward, back or zero.
        if (this.IsRunStatue())
        {
            this.SetVelocityZ(this.GetCaculate(this.mSpeedRun));
        }
        else if (this.IsSprintStatue() && this.IsSprintMove())
        {
            this.SetVelocityZ(this.GetCaculate(this.mSpeedSprint));
        }
        else
        {
            this.NormalSpeedLogic(1f);
        }
    }

    private void NormalSpeedLogic(float extraVal = 1f)
    {
        this.SetVelocityZ(this.GetCaculate(this.GetCurDirectionSpeed() * extraVal));
    }

    private void SetVelocityZ(float value)
    {
        if (this.mIsStandRota)
        {
            value = 0f;
        }
        this.mCurVelocity.z = value;
    }

    private void SetVelocityX(float value)
    {
        if (this.mIsStandRota)
        {
            value = 0f;
        }
        this.mCurVelocity.x = value;
    }

    /// <summary>
    /// Probes straight down from the transform origin with a very short ray (0.008 by default)
    /// against the layer mask given. A miss clears the grounded flag, but a hit does not set it;
    /// RayGroundLogic does that.
    /// </summary>
    private bool RayGroundCheck(float distance = 8E-3f)
    {
        bool hitGround = false;
        RaycastHit raycastHit;
        if (Physics.Raycast(this.mTrans.position, this.GetDownDir(), out raycastHit, distance, 8192))
        {
            hitGround = true;
        }
        else if (this.mIsGround)
        {
            this.SetGround(false);
        }
        return hitGround;
    }

    /// <summary>
    /// Only an airborne character reacts here: a hit lands it, a miss sets the downward velocity
    /// through DoFallingCaculate.
    /// </summary>
    private void RayGroundLogic()
    {
        bool hitGround = this.RayGroundCheck(8E-3f);
        if (!this.mIsGround)
        {
            if (hitGround)
            {
                this.SetGround(true);
            }
            else
            {
                this.DoFallingCaculate();
            }
        }
    }

    protected sealed override void OnLimitFixedUpdate()
    {
        if (this.LockStatue())
        {
            return;
        }
    }

    protected sealed override void OnUpdate()
    {
        // OnUserCtl runs before the lock check, so a derived class still reads input in locked
        // states such as Ride.
        this.OnUserCtl();
        if (this.LockStatue())
        {
            return;
        }
        this.SubUpdate();
    }

    protected virtual void OnUserCtl()
    {
    }

    private void SubUpdate()
    {
    }

    protected sealed override void OnLimitUpdate()
    {
        if (this.LockStatue())
        {
            return;
        }
        // The lock check here also stops RunLogic and FootEftLogic outside Action and Reborn.
        this.SubLimitUpdate();
    }

    private void SubLimitUpdate()
    {
        this.RunLogic();
        this.FootEftLogic();
    }

    /// <summary>
    /// Holding forward while an on-foot walk clip (Walk1 or Walk2) plays for 0.5 s asks the skill
    /// component to start running; leaving that clip or releasing forward resets the timer.
    /// </summary>
    public void RunLogic()
    {
        if (this.mSEHAni != null)
        {
            if ((this.mSEHAni.IsPlayingAni("Walk1", 0) || this.mSEHAni.IsPlayingAni("Walk2", 0)) && this.mIsTurnForward)
            {
                this.mWalkTimer += Time.deltaTime;
                if (this.mWalkTimer >= 0.5f)
                {
                    this.mWalkTimer = 0f;
                    // The timer resets on each request, so a refused request is retried every 0.5
                    // s while the conditions hold.
                    this.CallRunRoll();
                }
            }
            else
            {
                this.mWalkTimer = 0f;
            }
        }
    }

    /// <summary>
    /// Resets to Normal every limited update and marks Water only when a 0.03 ray down hits an
    /// object tagged "Water"; NotifyFootEft picks the step effect from this.
    /// </summary>
    private void FootEftLogic()
    {
        this.mEGroundType = SEHDragon.EGroundType.Normal;
        RaycastHit raycastHit;
        if (Physics.Raycast(this.mTrans.position, this.GetDownDir(), out raycastHit, 0.03f, 8192) && !(raycastHit.transform == null) && raycastHit.transform.gameObject.CompareTag("Water"))
        {
            this.mEGroundType = SEHDragon.EGroundType.Water;
        }
    }

    protected void SetStatue(SEHDragon.ESEHActionType type)
    {
        // Entering the current state again is ignored, so each branch below runs only on a real
        // change.
        if (this.mESEHAction == type)
        {
            return;
        }
        this.mESEHAction = type;
        switch (type)
        {
        case SEHDragon.ESEHActionType.None:
            this.PlayIdleAni();
            break;
        case SEHDragon.ESEHActionType.Action:
            if (this.mSEHCol != null)
            {
                this.mSEHCol.ActiveEatTrigger(true);
            }
            break;
        case SEHDragon.ESEHActionType.Die:
            {
                // Dying plays the death clip for the current weapon type and opens the reborn page
                // if the current game state can create it.
                this.PlayDieAni();
                DLRebornPanel dLRebornPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<DLRebornPanel>(null, null);
                if (dLRebornPanel != null)
                {
                    dLRebornPanel.Show();
                }
                break;
            }
        case SEHDragon.ESEHActionType.Reborn:
            if (this.mIsRanReborn)
            {
                // The spawn position is used only for a random reborn; otherwise the character
                // revives where it died.
                this.mTrans.position = SEHCharacterManager.Instance.GetBornPos();
            }
            this.ClearInfoData(SEHDragon.EClearInfoData.All, true);
            // After the reset, the character manager is asked to switch to its current ride pet
            // name.
            SEHCharacterManager.Instance.SwitchRide(SEHCharacterManager.Instance.pRidePetName);
            break;
        case SEHDragon.ESEHActionType.Victory:
            break;
        case SEHDragon.ESEHActionType.Ride:
            {
                if (this.mSEHCol != null)
                {
                    this.mSEHCol.ActiveEatTrigger(false);
                }
                // Entering Ride disables the eat trigger, drops the directions held on foot (the
                // stick's releases go to the mount) and hands aiming and animation over to the
                // riding set.
                this.ClearInfoData(SEHDragon.EClearInfoData.A0_Direction);
                this.SetWeaponType(SEHDragon.EWeaponType.Ride);
                break;
            }
        default:
            // The Down state plays its clip on the riding animator; NotifyDownAni later moves the
            // character back to Action with the close weapon.
            if (type == SEHDragon.ESEHActionType.Down)
            {
                this.PlayDownAni();
            }
            break;
        }
    }

    /// <summary>
    /// None clears every bit, and the four real directions OR in their own bit. Either way the
    /// animation is reselected at once.
    /// </summary>
    private void SetDirectionVal(SEHDragon.EDirectionType type)
    {
        switch (type)
        {
        case SEHDragon.EDirectionType.None:
            this.mDirectionVal = 0;
            break;
        case SEHDragon.EDirectionType.Left:
        case SEHDragon.EDirectionType.Right:
        case SEHDragon.EDirectionType.Forward:
        case SEHDragon.EDirectionType.Back:
            this.mDirectionVal |= 1 << this.ToInt(type);
            break;
        }
        this.CommonDirectionAni();
    }

    /// <summary>
    /// Clears one direction bit; a None argument leaves the mask as it is but still reselects the
    /// animation.
    /// </summary>
    private void RemoveDirectionVal(SEHDragon.EDirectionType type)
    {
        switch (type)
        {
        case SEHDragon.EDirectionType.Left:
        case SEHDragon.EDirectionType.Right:
        case SEHDragon.EDirectionType.Forward:
        case SEHDragon.EDirectionType.Back:
            this.mDirectionVal &= ~(1 << this.ToInt(type));
            break;
        }
        this.CommonDirectionAni();
    }

    /// <summary>
    /// Picks the locomotion clip from the held directions. Nothing is played in locked states or
    /// while movement is locked or an unbreakable action runs, although in those last two cases the
    /// direction flags are still refreshed.
    /// </summary>
    private void CommonDirectionAni()
    {
        if (this.LockStatue())
        {
            return;
        }
        this.GetAllDirection();
        if (this.LockMove() || this.IsUnBreakStatue())
        {
            return;
        }
        // With nothing held, an active run is cancelled rather than replaced by idle, and idle
        // plays only when not running.
        if (this.IsContainDiretion(SEHDragon.EDirectionType.None))
        {
            if (this.IsRunStatue())
            {
                this.CancelRunStatue();
            }
            else
            {
                this.PlayIdleAni();
            }
        }
        else if (this.IsRunStatue())
        {
            if (this.mIsTurnForward)
            {
                this.PlayRunAni();
            }
            else
            {
                this.CancelRunStatue();
            }
        }
        else if (this.mIsTurnBack)
        {
            this.PlayRetreatAni();
        }
        else
        {
            // Forward, or a pure left or right turn, falls through to the walk clip.
            this.PlayWalkAni();
        }
    }

    /// <summary>
    /// Swaps the aim rig, the active animator and the visible equipment for the weapon type. Arrow
    /// aiming is turned off first and turned back on only for Far, and Ride leaves the equipment
    /// visibility as it was.
    /// </summary>
    private void SetWeaponType(SEHDragon.EWeaponType type)
    {
        // The type starts at Close (its default value), so a first call with Close returns here
        // and leaves both AimIK components disabled.
        if (this.mEWeaponType == type)
        {
            return;
        }
        bool isRide = type == SEHDragon.EWeaponType.Ride;
        SEHCameraLogic.Instance.pFollow.NotifyArrowAim(false);
        if (isRide)
        {
            this.mAimIK_0.enabled = true;
            this.mAimIK.enabled = false;
            this.mCurAimIK = this.mAimIK_0;
        }
        else
        {
            this.mAimIK_0.enabled = false;
            this.mAimIK.enabled = true;
            this.mCurAimIK = this.mAimIK;
        }
        if (this.mSEHAni_0 != null)
        {
            this.mSEHAni_0.ActiveAnimator(isRide);
        }
        if (this.mSEHAni != null)
        {
            this.mSEHAni.ActiveAnimator(!isRide);
        }
        this.mEWeaponType = type;
        // The shared fight logic is reset on every real type change.
        SEHFightLogic.Instance.Reset();
        switch (type)
        {
        case SEHDragon.EWeaponType.Close:
            this.SetTransWeapon(this.pTransClose, true);
            this.SetTransWeapon(this.pTransFar, false);
            this.PlayCloseAni();
            break;
        case SEHDragon.EWeaponType.Far:
            this.SetTransWeapon(this.pTransClose, false);
            this.SetTransWeapon(this.pTransFar, true);
            this.PlayFarAni();
            SEHCameraLogic.Instance.pFollow.NotifyArrowAim(true);
            break;
        case SEHDragon.EWeaponType.Ride:
            break;
        }
    }

    private void SetTransWeapon(Transform[] trans, bool value)
    {
        int i = 0;
        int count = trans.Length;
        while (i < count)
        {
            if (trans[i] != null)
            {
                trans[i].gameObject.SetActive(value);
            }
            i++;
        }
    }

    /// <summary>
    /// All resets the physics, skill and collision helpers and the direction mask; A1_Layer only
    /// clears the grounded flag so the next fixed step probes the ground again.
    /// </summary>
    protected void ClearInfoData(SEHDragon.EClearInfoData type, bool isReborn = false)
    {
        switch (type)
        {
        case SEHDragon.EClearInfoData.All:
            this.ResetSEHComponent();
            this.ResetDirection();
            break;
        case SEHDragon.EClearInfoData.A0_Direction:
            this.ResetDirection();
            break;
        case SEHDragon.EClearInfoData.A1_Layer:
            this.ResetLayer();
            break;
        }
    }

    private void ResetSEHComponent()
    {
        if (this.mSEHPhy != null)
        {
            this.mSEHPhy.NotifyReset();
        }
        if (this.mSEHSki != null)
        {
            this.mSEHSki.NotifyReset();
        }
        if (this.mSEHCol != null)
        {
            this.mSEHCol.NotifyReset();
        }
    }

    private void ResetDirection()
    {
        this.SetDirectionVal(SEHDragon.EDirectionType.None);
    }

    private void ResetLayer()
    {
        this.SetGround(false);
    }

    /// <summary>
    /// True in None, Die, Victory, Ride and Down; only Action and Reborn are unlocked.
    /// </summary>
    public bool LockStatue()
    {
        bool isLock = false;
        if (this.mESEHAction == SEHDragon.ESEHActionType.None || this.mESEHAction == SEHDragon.ESEHActionType.Die || this.mESEHAction == SEHDragon.ESEHActionType.Victory || this.mESEHAction == SEHDragon.ESEHActionType.Ride || this.mESEHAction == SEHDragon.ESEHActionType.Down)
        {
            isLock = true;
        }
        return isLock;
    }

    /// <summary>
    /// Without a skill component this is always false, even while the animation flags are set.
    /// </summary>
    private bool LockMove()
    {
        return this.mSEHSki != null && (this.mSEHSki.IsAvoidStatue() || this.mSEHSki.IsFinalStatue() || this.mIsEatAni || this.mIsWeaponAni || this.mIsAtkAni || this.mIsShootAni);
    }

    public bool IsUnBreakStatue()
    {
        return (this.mSEHSki != null && this.mSEHSki.IsUnBreakStatue()) || this.mIsWeaponAni || this.mIsEatAni;
    }

    /// <summary>
    /// The None bit is 1 &lt;&lt; 0, so None counts as contained when the mask is zero. Example:
    /// with mask 6, Left's bit is 4 and 6 &amp; 4 == 4.
    /// </summary>
    private bool IsContainDiretion(SEHDragon.EDirectionType type)
    {
        bool isContain = false;
        int bit = 1 << (int)type;
        if (this.mDirectionVal == 0 && type == SEHDragon.EDirectionType.None)
        {
            isContain = true;
        }
        else if ((this.mDirectionVal & bit) == bit)
        {
            isContain = true;
        }
        return isContain;
    }

    private void GetAllDirection()
    {
        this.mIsTurnLeft = this.IsContainDiretion(SEHDragon.EDirectionType.Left);
        this.mIsTurnRight = this.IsContainDiretion(SEHDragon.EDirectionType.Right);
        this.mIsTurnForward = this.IsContainDiretion(SEHDragon.EDirectionType.Forward);
        this.mIsTurnBack = this.IsContainDiretion(SEHDragon.EDirectionType.Back);
    }

    /// <summary>
    /// Forward wins over back; ForwardBehavior and BackBehavior clear each other's bit, so both are
    /// normally not set together.
    /// </summary>
    private float GetCurDirectionSpeed()
    {
        float result = 0f;
        if (this.mIsTurnForward)
        {
            result = this.mSpeedForward;
        }
        else if (this.mIsTurnBack)
        {
            result = -this.mSpeedBack;
        }
        else
        {
            result = 0f;
        }
        return result;
    }

    /// <summary>
    /// Left gives -0.4 and right +0.4; nothing in this class feeds it into the velocity.
    /// </summary>
    private float GetLRSpeed()
    {
        float result = 0f;
        if (this.mIsTurnLeft)
        {
            result = -this.mSpeedLR;
        }
        else if (this.mIsTurnRight)
        {
            result = this.mSpeedLR;
        }
        else
        {
            result = 0f;
        }
        return result;
    }

    public bool IsRidingStatue()
    {
        return this.mESEHAction == SEHDragon.ESEHActionType.Ride;
    }

    public bool IsCloseStaute()
    {
        return this.mEWeaponType == SEHDragon.EWeaponType.Close;
    }

    /// <summary>
    /// Arrows start at the ride point while riding and at the role point otherwise; both must exist
    /// as named children, since OnCreate finds them by name.
    /// </summary>
    private Vector3 GetArrowPos()
    {
        Vector3 result = this.mTrans.position;
        if (this.IsRidingStatue())
        {
            result = this.mTransRideArrow.position;
        }
        else
        {
            result = this.mTransRoleArrow.position;
        }
        return result;
    }

    /// <summary>
    /// If the camera logic is missing or its call throws, arrows aim at a point 5 units ahead of
    /// the character.
    /// </summary>
    private Vector3 GetArrowTarget()
    {
        Vector3 result = this.mTrans.position + this.mTrans.forward * 5f;
        if (SEHCameraLogic.Instance != null)
        {
            try
            {
                return SEHCameraLogic.Instance.pFollow.GetArrowReflectionPoint();
            }
            catch (System.Exception)
            {
            }
        }
        return result;
    }

    /// <summary>
    /// Dead, not yet started (None) or playing the down clip.
    /// </summary>
    public bool IsEmptyStatue()
    {
        return this.mESEHAction == SEHDragon.ESEHActionType.Die || this.mESEHAction == SEHDragon.ESEHActionType.None || this.mIsDownAni;
    }

    private void DoFallingCaculate()
    {
        // Falling speed is GetCaculate(3) pointing down; only the y part of the velocity is
        // touched here.
        this.mCurVelocity.y = -this.GetCaculate(3f);
    }

    public void SetGround(bool value)
    {
        this.mIsGround = value;
    }

    public bool IsActionStatue()
    {
        return this.mESEHAction == SEHDragon.ESEHActionType.Action;
    }

    public bool IsPlayerDie()
    {
        return this.mESEHAction == SEHDragon.ESEHActionType.Die;
    }

    /// <summary>
    /// Close plays the "2" clip variants and Far the "1" variants on the on-foot animator. Ride
    /// plays on the riding animator and passes the mount's GetAniNormalized value for the same
    /// clip, so rider and mount line up.
    /// </summary>
    public void PlayIdleAni()
    {
        switch (this.mEWeaponType)
        {
        case SEHDragon.EWeaponType.Close:
            this.mSEHAni.PlayAni(EDragonAniType.Idle2, 1f, -1f);
            break;
        case SEHDragon.EWeaponType.Far:
            this.mSEHAni.PlayAni(EDragonAniType.Idle1, 1f, -1f);
            break;
        case SEHDragon.EWeaponType.Ride:
            this.mSEHAni_0.PlayAni(EDragonAniType.Idle, 1f, this.mSEHRide.GetAniNormalized("Idle"), 0);
            break;
        }
    }

    /// <summary>
    /// The null check covers mSEHAni, yet the Ride branch calls mSEHAni_0 and mSEHRide.
    /// </summary>
    public void PlayWalkAni()
    {
        if (this.mSEHAni != null)
        {
            switch (this.mEWeaponType)
            {
            case SEHDragon.EWeaponType.Close:
                this.mSEHAni.PlayAni(EDragonAniType.Walk2, 1f, -1f);
                break;
            case SEHDragon.EWeaponType.Far:
                this.mSEHAni.PlayAni(EDragonAniType.Walk1, 1f, -1f);
                break;
            case SEHDragon.EWeaponType.Ride:
                this.mSEHAni_0.PlayAni(EDragonAniType.Walk0, 1f, this.mSEHRide.GetAniNormalized("Walk"), 0);
                break;
            }
        }
    }

    public void PlayRetreatAni()
    {
        if (this.mSEHAni != null)
        {
            switch (this.mEWeaponType)
            {
            case SEHDragon.EWeaponType.Close:
                this.mSEHAni.PlayAni(EDragonAniType.Retreat2, 1f, -1f);
                break;
            case SEHDragon.EWeaponType.Far:
                this.mSEHAni.PlayAni(EDragonAniType.Retreat1, 1f, -1f);
                break;
            case SEHDragon.EWeaponType.Ride:
                this.mSEHAni_0.PlayAni(EDragonAniType.Retreat0, 1f, this.mSEHRide.GetAniNormalized("Retreat"), 0);
                break;
            }
        }
    }

    /// <summary>
    /// Run and die have no riding variant; in Ride these do nothing.
    /// </summary>
    public void PlayRunAni()
    {
        if (this.mSEHAni != null)
        {
            switch (this.mEWeaponType)
            {
            case SEHDragon.EWeaponType.Close:
                this.mSEHAni.PlayAni(EDragonAniType.Run2, 1f, -1f);
                break;
            case SEHDragon.EWeaponType.Far:
                this.mSEHAni.PlayAni(EDragonAniType.Run1, 1f, -1f);
                break;
            }
        }
    }

    public void PlayDieAni()
    {
        if (this.mSEHAni != null)
        {
            switch (this.mEWeaponType)
            {
            case SEHDragon.EWeaponType.Close:
                this.mSEHAni.PlayAni(EDragonAniType.Die3, 1f, -1f);
                break;
            case SEHDragon.EWeaponType.Far:
                this.mSEHAni.PlayAni(EDragonAniType.Die1, 1f, -1f);
                break;
            }
        }
    }

    public void PlayAtk1Ani()
    {
        if (this.mSEHAni != null)
        {
            this.mSEHAni.PlayAni(EDragonAniType.Atk1, 1f, -1f);
        }
    }

    public void PlayAtk2Ani()
    {
        if (this.mSEHAni != null)
        {
            this.mSEHAni.PlayAni(EDragonAniType.Atk2, 1f, -1f);
        }
    }

    public void PlayAtk3Ani()
    {
        if (this.mSEHAni != null)
        {
            this.mSEHAni.PlayAni(EDragonAniType.Atk3, 1f, -1f);
        }
    }

    /// <summary>
    /// The roll uses the Skill1 clip and the avoid uses Skill2.
    /// </summary>
    public void PlayRollAni()
    {
        if (this.mSEHAni != null)
        {
            this.mSEHAni.PlayAni(EDragonAniType.Skill1, 1f, -1f);
        }
    }

    public void PlayAvoidAni()
    {
        if (this.mSEHAni != null)
        {
            this.mSEHAni.PlayAni(EDragonAniType.Skill2, 1f, -1f);
        }
    }

    public void PlaySkill3Ani()
    {
        if (this.mSEHAni != null)
        {
            this.mSEHAni.PlayAni(EDragonAniType.Skill3, 1f, -1f);
        }
    }

    public void PlaySkill4Ani()
    {
        if (this.mSEHAni != null)
        {
            this.mSEHAni.PlayAni(EDragonAniType.Skill4, 1f, -1f);
        }
    }

    private void PlayCloseAni()
    {
        if (this.mSEHAni != null)
        {
            this.mSEHAni.PlayAni(EDragonAniType.Change2, 1f, -1f);
        }
    }

    private void PlayFarAni()
    {
        if (this.mSEHAni != null)
        {
            this.mSEHAni.PlayAni(EDragonAniType.Change1, 1f, -1f);
        }
    }

    /// <summary>
    /// The down clip is Die2 played on the riding animator, with last argument 0.
    /// </summary>
    private void PlayDownAni()
    {
        if (this.mSEHAni_0 != null)
        {
            this.mSEHAni_0.PlayAni(EDragonAniType.Die2, 1f, -1f, 0);
        }
    }

    /// <summary>
    /// Close has no shot clip. While riding, the shot is layered on the mount's current motion: the
    /// base clip goes out with last argument 0 and the shoot overlay with 1, both from time 0 after
    /// the mount's own clip is reset. Nothing is played when mRideIdle is 2.
    /// </summary>
    public void PlayAtk0Ani()
    {
        switch (this.mEWeaponType)
        {
        case SEHDragon.EWeaponType.Close:
            break;
        case SEHDragon.EWeaponType.Far:
            this.mSEHAni.PlayAni(EDragonAniType.Atk0, 1f, -1f);
            break;
        default:
            if (this.mEWeaponType == SEHDragon.EWeaponType.Ride)
            {
                if (this.mRideIdle == 0)
                {
                    this.mSEHRide.PlayResetIdleAni();
                    this.mSEHAni_0.PlayAni(EDragonAniType.Idle, 1f, 0f, 0);
                    this.mSEHAni_0.PlayAni(EDragonAniType.Idle_Atk0, 1f, 0f, 1);
                }
                else if (this.mRideIdle == 1)
                {
                    this.mSEHRide.PlayResetWalkAni();
                    this.mSEHAni_0.PlayAni(EDragonAniType.Walk0, 1f, 0f, 0);
                    this.mSEHAni_0.PlayAni(EDragonAniType.Walk_Atk0, 1f, 0f, 1);
                }
            }
            break;
        }
    }

    public void PlayEmptyAni()
    {
        if (this.mSEHAni_0 != null)
        {
            this.mSEHAni_0.PlayEmptyAni();
        }
    }

    public void PlayEatAni()
    {
        switch (this.mEWeaponType)
        {
        case SEHDragon.EWeaponType.Close:
            this.mSEHAni.PlayAni(EDragonAniType.Collect2, 1f, -1f);
            break;
        case SEHDragon.EWeaponType.Far:
            this.mSEHAni.PlayAni(EDragonAniType.Collect1, 1f, -1f);
            break;
        default:
            if (this.mEWeaponType == SEHDragon.EWeaponType.Ride)
            {
                this.mSEHAni_0.PlayAni(EDragonAniType.Collect0, 1f, -1f, 0);
            }
            break;
        }
    }

    public void PlayQuicklyAni()
    {
        if (this.mSEHAni_0 != null)
        {
            this.mSEHAni_0.PlayAni(EDragonAniType.Quickly, 1f, -1f, 0);
        }
    }

    public void PlayRoarAni()
    {
        if (this.mSEHAni_0 != null)
        {
            this.mSEHAni_0.PlayAni(EDragonAniType.Roar, 1f, -1f, 0);
        }
    }

    public void PlayTailAni()
    {
        if (this.mSEHAni_0 != null)
        {
            this.mSEHAni_0.PlayAni(EDragonAniType.Tail, 1f, -1f, 0);
        }
    }

    public void PlayViolentAni()
    {
        if (this.mSEHAni_0 != null)
        {
            this.mSEHAni_0.PlayAni(EDragonAniType.Violent, 1f, -1f, 0);
        }
    }

    public void PlayAtk4Ani()
    {
        if (this.mSEHAni_0 != null)
        {
            this.mSEHAni_0.PlayAni(EDragonAniType.Atk4, 1f, -1f, 0);
        }
    }

    public void PlayAtk5Ani()
    {
        if (this.mSEHAni_0 != null)
        {
            this.mSEHAni_0.PlayAni(EDragonAniType.Atk5, 1f, -1f, 0);
        }
    }

    public void PlayAtk6Ani()
    {
        if (this.mSEHAni_0 != null)
        {
            this.mSEHAni_0.PlayAni(EDragonAniType.Atk6, 1f, -1f, 0);
        }
    }

    /// <summary>
    /// Drops every held direction; when none is held it does nothing, so no animation reselect
    /// happens.
    /// </summary>
    protected void ActiveStand()
    {
        if (this.mDirectionVal != 0)
        {
            this.SetDirectionVal(SEHDragon.EDirectionType.None);
        }
    }

    /// <summary>
    /// A press is ignored in locked states or when the direction is already held, but a release
    /// always clears its bit, so releases during Ride or Down are still recorded.
    /// </summary>
    protected void ActiveForward(bool isActive)
    {
        if (isActive)
        {
            if (!this.LockStatue() && !this.IsContainDiretion(SEHDragon.EDirectionType.Forward))
            {
                this.ForwardBehavior();
            }
        }
        else
        {
            this.RemoveDirectionVal(SEHDragon.EDirectionType.Forward);
        }
    }

    /// <summary>
    /// Back is cleared before forward is set, so forward and back stay exclusive. Each of the two
    /// calls reselects the animation, and the second call decides the clip.
    /// </summary>
    private void ForwardBehavior()
    {
        this.RemoveDirectionVal(SEHDragon.EDirectionType.Back);
        this.SetDirectionVal(SEHDragon.EDirectionType.Forward);
    }

    protected void ActiveBack(bool isActive)
    {
        if (isActive)
        {
            if (!this.LockStatue() && !this.IsContainDiretion(SEHDragon.EDirectionType.Back))
            {
                this.BackBehavior();
            }
        }
        else
        {
            this.RemoveDirectionVal(SEHDragon.EDirectionType.Back);
        }
    }

    private void BackBehavior()
    {
        this.RemoveDirectionVal(SEHDragon.EDirectionType.Forward);
        this.SetDirectionVal(SEHDragon.EDirectionType.Back);
    }

    protected void ActiveLeft(bool isActive)
    {
        if (isActive)
        {
            if (!this.LockStatue() && !this.IsContainDiretion(SEHDragon.EDirectionType.Left))
            {
                this.LeftBehavior();
            }
        }
        else
        {
            this.RemoveDirectionVal(SEHDragon.EDirectionType.Left);
        }
    }

    /// <summary>
    /// Left and right are exclusive the same way as forward and back.
    /// </summary>
    private void LeftBehavior()
    {
        this.RemoveDirectionVal(SEHDragon.EDirectionType.Right);
        this.SetDirectionVal(SEHDragon.EDirectionType.Left);
    }

    protected void ActiveRight(bool isActive)
    {
        if (isActive)
        {
            if (!this.LockStatue() && !this.IsContainDiretion(SEHDragon.EDirectionType.Right))
            {
                this.RightBehavior();
            }
        }
        else
        {
            this.RemoveDirectionVal(SEHDragon.EDirectionType.Right);
        }
    }

    private void RightBehavior()
    {
        this.RemoveDirectionVal(SEHDragon.EDirectionType.Left);
        this.SetDirectionVal(SEHDragon.EDirectionType.Right);
    }

    protected void CallAtk()
    {
        if (this.LockStatue() || this.mSEHSki == null || this.IsUnBreakStatue())
        {
            return;
        }
        bool isCanAtk = true;
        // NotifyAktAni sets pIsAtkFightHit to 1 when an attack clip starts and 2 when it ends, so
        // a new attack is refused while one plays.
        if (SEHFightLogic.Instance != null && SEHFightLogic.Instance.pIsAtkFightHit == 1)
        {
            isCanAtk = false;
        }
        if (!isCanAtk)
        {
            return;
        }
        this.mSEHSki.NotiftAkt();
    }

    /// <summary>
    /// Reached from RunLogic; the forward check is repeated because the flags may change between
    /// the timer check and this call.
    /// </summary>
    private void CallRunRoll()
    {
        if (this.LockStatue() || this.mSEHSki == null)
        {
            return;
        }
        if (this.mIsTurnForward)
        {
            this.mSEHSki.NotifyRun();
        }
    }

    protected void CallAvoid()
    {
        if (this.LockStatue() || this.mSEHSki == null)
        {
            return;
        }
        this.mSEHSki.NotifyAvoid();
    }

    protected void CallSprint()
    {
        if (this.LockStatue() || this.mSEHSki == null)
        {
            return;
        }
        // Sprint move is cleared before the request, so sprint speed applies only after
        // ActiveSprintMove(true) is called again.
        this.ActiveSprintMove(false);
        this.mSEHSki.NotifySprint();
    }

    protected void CallFinal()
    {
        if (this.LockStatue() || this.mSEHSki == null)
        {
            return;
        }
        this.mSEHSki.NotifyFinal();
    }

    /// <summary>
    /// Heals at once when the eat clip starts, not when it ends; the eat flag set through
    /// NotifyEatAni blocks repeat calls while the clip plays.
    /// </summary>
    public void CallEat()
    {
        if (this.LockStatue() || this.mIsEatAni)
        {
            return;
        }
        this.PlayEatAni();
        this.PlusEat();
    }

    public void CallSwitch()
    {
        // Riding keeps its own weapon type; otherwise this toggles Close and Far, and any other
        // type becomes Close.
        if (this.IsRidingStatue())
        {
            return;
        }
        if (this.mEWeaponType == SEHDragon.EWeaponType.Close)
        {
            this.SetWeaponType(SEHDragon.EWeaponType.Far);
        }
        else
        {
            this.SetWeaponType(SEHDragon.EWeaponType.Close);
        }
    }

    public void CallShoot()
    {
        if (this.LockStatue() || this.mSEHSki == null || this.mIsShootAni)
        {
            return;
        }
        this.mSEHSki.NotifyShoot(false);
    }

    /// <summary>
    /// No LockStatue check here, because Ride itself counts as locked; shooting is refused while a
    /// shot plays or while the mount is retreating.
    /// </summary>
    public void CallRideShoot()
    {
        if (this.mSEHSki == null || this.mIsShootAni || this.mRideIdle == 2)
        {
            return;
        }
        if (this.IsRidingStatue())
        {
            this.mSEHSki.NotifyShoot(true);
        }
    }

    /// <summary>
    /// Locked states include Die, so a dead character cannot die twice. Avoiding or invincible
    /// characters ignore damage, and without a physics component any hit is lethal.
    /// </summary>
    public void Die(int damageVal = 1)
    {
        if (this.LockStatue())
        {
            return;
        }
        if (this.mSEHSki != null && (this.mSEHSki.IsAvoidStatue() || this.mSEHSki.IsInvincible()))
        {
            return;
        }
        if (this.mSEHPhy == null)
        {
            this.SetStatue(SEHDragon.ESEHActionType.Die);
        }
        else if (this.mSEHPhy.IsEnoughReduceHp(damageVal))
        {
            this.SetStatue(SEHDragon.ESEHActionType.Die);
        }
    }

    public void PlusHp(int value = 1)
    {
        if (this.mSEHPhy != null)
        {
            this.mSEHPhy.PlusHp(value);
        }
    }

    private void PlusEat()
    {
        if (this.mSEHPhy != null)
        {
            // Eating restores 20% of total HP, truncated: a total of 55 heals 11, and a total of
            // 12 heals 2.4, which becomes 2.
            this.mSEHPhy.PlusHp((int)(0.2 * this.mSEHPhy.pTotalHp));
            this.mSEHPhy.PlshHun(10);
        }
    }

    public int GetHp()
    {
        if (this.mSEHPhy != null)
        {
            return this.mSEHPhy.pHp;
        }
        return 0;
    }

    public int GetTotalHp()
    {
        if (this.mSEHPhy != null)
        {
            return this.mSEHPhy.pTotalHp;
        }
        return 0;
    }

    /// <summary>
    /// The random flag must be stored before SetStatue, which reads it in the Reborn branch;
    /// calling this while already in Reborn only plays the sound.
    /// </summary>
    public void Reborn(bool isRandom = false)
    {
        this.mIsRanReborn = isRandom;
        this.SetStatue(SEHDragon.ESEHActionType.Reborn);
        SEHAudioManager.Instance.PlayAudio("fuhuo", false, true, AudioType.Sound);
    }

    /// <summary>
    /// These wrappers report false or 0 when the skill component is absent, so UI readers get idle
    /// values.
    /// </summary>
    public bool IsRunStatue()
    {
        return this.mSEHSki != null && this.mSEHSki.IsRunStatue();
    }

    public bool IsRollStaute()
    {
        return this.mSEHSki != null && this.mSEHSki.IsRollStatue();
    }

    public void CancelRunStatue()
    {
        if (this.mSEHSki != null)
        {
            this.mSEHSki.CancelRunStatue();
        }
    }

    public float GetRunEftTimer()
    {
        if (this.mSEHSki != null)
        {
            return this.mSEHSki.GetRunEftTimer();
        }
        return 0f;
    }

    public float GetRunEftTotal()
    {
        if (this.mSEHSki != null)
        {
            return this.mSEHSki.GetRunEftTotal();
        }
        return 0f;
    }

    public bool IsRunRollColdStaute()
    {
        return this.mSEHSki != null && this.mSEHSki.IsRunRollColdStatue();
    }

    public float GetRunRollColdTimer()
    {
        if (this.mSEHSki != null)
        {
            return this.mSEHSki.GetRunRollColdTimer();
        }
        return 0f;
    }

    public float GetRunRollColdTotal()
    {
        if (this.mSEHSki != null)
        {
            return this.mSEHSki.GetRunRollColdTotal();
        }
        return 0f;
    }

    public bool IsSprintStatue()
    {
        return this.mSEHSki != null && this.mSEHSki.IsSprintStatue();
    }

    private bool IsSprintMove()
    {
        return this.mSEHSki != null && this.mIsSprintMove;
    }

    public float GetSprintColdTimer()
    {
        if (this.mSEHSki != null)
        {
            return this.mSEHSki.GetSprintColdTimer();
        }
        return 0f;
    }

    public float GetSprintColdTotal()
    {
        if (this.mSEHSki != null)
        {
            return this.mSEHSki.GetSprintColdTotal();
        }
        return 0f;
    }

    public void ActiveSprintMove(bool value)
    {
        this.mIsSprintMove = value;
    }

    public float GetAtkTimer()
    {
        if (this.mSEHSki != null)
        {
            return this.mSEHSki.GetAtkTimer();
        }
        return 0f;
    }

    public int GetAktType()
    {
        if (this.mSEHSki != null)
        {
            return this.mSEHSki.GetAtkType();
        }
        return 0;
    }

    /// <summary>
    /// pIsAtkFightHit moves 1 -&gt; 2 across the attack clip; CallAtk refuses to attack only at 1.
    /// </summary>
    public void NotifyAktAni(bool isActive)
    {
        this.mIsAtkAni = isActive;
        if (isActive)
        {
            if (SEHFightLogic.Instance != null)
            {
                SEHFightLogic.Instance.pIsAtkFightHit = 1;
            }
        }
        else if (SEHFightLogic.Instance != null)
        {
            SEHFightLogic.Instance.pIsAtkFightHit = 2;
        }
    }

    public void NotifyDirectionAni()
    {
        this.CommonDirectionAni();
    }

    /// <summary>
    /// During a roll the mixed child is yawed 90 degrees to the side; at the end its rotation is
    /// reset, the run is cancelled and the locomotion clip is reselected for the keys still held.
    /// </summary>
    public void NotifyRollAni(bool isActive)
    {
        if (isActive)
        {
            if (this.mRecordRollDir == 2)
            {
                this.mTransMixed.localRotation = Quaternion.Euler(new Vector3(0f, -90f, 0f));
            }
            else
            {
                this.mTransMixed.localRotation = Quaternion.Euler(new Vector3(0f, 90f, 0f));
            }
        }
        else
        {
            this.mTransMixed.localRotation = Quaternion.identity;
            if (this.mSEHSki != null)
            {
                this.mSEHSki.CancelRunStatue();
            }
            this.CommonDirectionAni();
        }
    }

    public void NotifySkill3Ani()
    {
        if (this.mSEHSki != null)
        {
            this.mSEHSki.CancelSprintStatue();
        }
    }

    public void NotifySkill4Ani()
    {
        if (this.mSEHSki != null)
        {
            this.mSEHSki.CancelFinalStatue();
        }
    }

    public void NotifyEatAni(bool isActive)
    {
        this.mIsEatAni = isActive;
    }

    /// <summary>
    /// The end of a weapon-swap clip also removes the unbeatable state that the animation granted.
    /// </summary>
    public void NotiftyWeaponAni(bool isActive)
    {
        this.mIsWeaponAni = isActive;
        if (!isActive && this.mSEHSki != null)
        {
            this.mSEHSki.CancelAniUnBeatable();
        }
    }

    /// <summary>
    /// A down clip makes the character unbeatable; when it ends, control returns in Action with the
    /// close weapon.
    /// </summary>
    public void NotifyDownAni(bool isActive)
    {
        this.mIsDownAni = isActive;
        if (!isActive)
        {
            this.SetStatue(SEHDragon.ESEHActionType.Action);
            this.SetWeaponType(SEHDragon.EWeaponType.Close);
        }
        else if (this.mSEHSki != null)
        {
            this.mSEHSki.NotifyAniUnBeatable();
        }
    }

    /// <summary>
    /// The end of a shot clip clears the skill component's shoot state, which allows the next
    /// CallShoot or CallRideShoot.
    /// </summary>
    public void NotifyAkt0Ani(bool isActive)
    {
        this.mIsShootAni = isActive;
        if (!isActive && this.mSEHSki != null)
        {
            this.mSEHSki.CancelShootStatue();
        }
    }

    public void NotifyArrow(bool isRideShoot = true)
    {
        // Riding shots spawn the "Arrow" prefab and on-foot shots spawn "Arrow2", both loaded from
        // Prefabs/Role.
        string prefabName = isRideShoot ? "Arrow" : "Arrow2";
        SEHPropArrow arrow = GameSpawnManager.Instance.SpawnProp(prefabName, "Prefabs/Role/" + prefabName, 1).gameObject.GetComponent<SEHPropArrow>();
        if (arrow != null)
        {
            Vector3 arrowPos = this.GetArrowPos();
            Vector3 arrowTarget = this.GetArrowTarget();
            // The pitch is the angle between the facing and the aim line, negated when the target
            // is higher, because a positive Euler x tilts forward downward in Unity. Example: a
            // target 10 ahead and 10 up gives 45, which becomes -45, so the arrow tilts up.
            float pitch = Vector3.Angle(this.mTrans.forward, arrowTarget - arrowPos);
            if (arrowTarget.y > arrowPos.y)
            {
                pitch *= -1f;
            }
            arrow.InitInfo(arrowPos, new Vector3(pitch, 0f, 0f) + this.mTrans.eulerAngles, false);
            if (this.mSEHEft != null)
            {
                this.mSEHEft.ActiveArrowEft(arrow.transform.position, arrow.transform.rotation);
            }
        }
    }

    /// <summary>
    /// Hitting an obstacle ends the movement skill in progress, checked in this order: roll, then
    /// run, then sprint.
    /// </summary>
    public void NotifyColObstacle()
    {
        if (this.mSEHSki != null)
        {
            if (this.mSEHSki.IsRollStatue())
            {
                this.NotifyRollAni(false);
            }
            else if (this.mSEHSki.IsRunStatue())
            {
                this.CancelRunStatue();
            }
            else if (this.IsSprintStatue())
            {
                this.NotifySkill3Ani();
            }
        }
    }

    /// <summary>
    /// A null target is ignored, so the last valid target stays; both aim rigs share it whichever
    /// one is enabled.
    /// </summary>
    public void NotifyHeadTarget(Transform target)
    {
        if (target != null)
        {
            if (this.mAimIK != null)
            {
                this.mAimIK.solver.target = target;
            }
            if (this.mAimIK_0 != null)
            {
                this.mAimIK_0.solver.target = target;
            }
        }
    }

    public bool IsEnoughAtkEne()
    {
        return this.mSEHPhy != null && this.mSEHPhy.IsEnoughEne(SingletonNoMono<SEHDataLibLogic>.Instance.GetRoleAtkCostEnergy());
    }

    public bool IsEnoughRoleShootEne()
    {
        return this.mSEHPhy != null && this.mSEHPhy.IsEnoughEne(SingletonNoMono<SEHDataLibLogic>.Instance.GetArrowCostEnergy());
    }

    /// <summary>
    /// Ride shots are paid from the mount's energy, on-foot shots from this character's energy; the
    /// cost is the same arrow cost in both cases.
    /// </summary>
    public bool IsEnoughRideShootEne()
    {
        return !(this.mSEHRide == null) && !(this.mSEHRide.pSEHPhy == null) && this.mSEHRide.pSEHPhy.IsEnoughEne(SingletonNoMono<SEHDataLibLogic>.Instance.GetArrowCostEnergy());
    }

    /// <summary>
    /// Run dust shows only on normal ground while running, water splashes show whenever the
    /// character is on water, and any other case hides all four effects.
    /// </summary>
    public void NotifyFootEft(bool isLeft, bool visible, Vector3 pos)
    {
        if (this.mSEHEft == null)
        {
            return;
        }
        if (this.mEGroundType == SEHDragon.EGroundType.Normal && this.IsRunStatue())
        {
            this.mSEHEft.ActvieRunEft(isLeft, visible, pos);
        }
        else if (this.mEGroundType == SEHDragon.EGroundType.Water)
        {
            this.mSEHEft.ActvieWaterEft(isLeft, visible, pos);
        }
        else
        {
            this.NotifyHideAllFootEft();
        }
    }

    public void NotifyHideAllFootEft()
    {
        if (this.mSEHEft == null)
        {
            return;
        }
        this.mSEHEft.ActvieRunEft(true, false, Vector3.zero);
        this.mSEHEft.ActvieRunEft(false, false, Vector3.zero);
        this.mSEHEft.ActvieWaterEft(true, false, Vector3.zero);
        this.mSEHEft.ActvieWaterEft(false, false, Vector3.zero);
    }

    public void NotifyBornEft()
    {
        if (this.mSEHEft != null)
        {
            this.mSEHEft.ActiveBornEft();
        }
    }

    public void NotifyLvlUpEft()
    {
        if (this.mSEHEft != null)
        {
            this.mSEHEft.ActiveLvlUpEft();
        }
    }

    public void NotifyRecycle()
    {
    }

    /// <summary>
    /// Returning to None plays idle if the state changes, stops pending coroutines and invokes, and
    /// undoes the ride registration made in OnShow.
    /// </summary>
    private void OnDisable()
    {
        this.SetStatue(SEHDragon.ESEHActionType.None);
        base.StopAllCoroutines();
        base.CancelInvoke();
        SingletonNoMono<SEHComponent>.Instance.UnregisterRideNotify(this);
    }

    /// <summary>
    /// mRideIdle is set to 1 first, so every event except Idle (0) and Retreat (2) counts as
    /// moving. Attack events skip the shoot re-check and play directly.
    /// </summary>
    public void UpdateRideEvent(SEHComponent.ERideEvent rideEvent)
    {
        this.mRideIdle = 1;
        switch (rideEvent)
        {
        case SEHComponent.ERideEvent.None:
            break;
        case SEHComponent.ERideEvent.Quickly:
            this.ReCheckShootAni("Quickly");
            this.PlayQuicklyAni();
            break;
        case SEHComponent.ERideEvent.Roar:
            this.ReCheckShootAni("Roar");
            this.PlayRoarAni();
            break;
        case SEHComponent.ERideEvent.Tail:
            this.ReCheckShootAni("Tail");
            this.PlayTailAni();
            break;
        case SEHComponent.ERideEvent.Violent:
            this.ReCheckShootAni("Violent");
            this.PlayViolentAni();
            break;
        case SEHComponent.ERideEvent.Idle:
            this.mRideIdle = 0;
            this.ReCheckShootAni("Idle");
            this.PlayIdleAni();
            break;
        case SEHComponent.ERideEvent.Walk:
            this.ReCheckShootAni("Walk0");
            this.PlayWalkAni();
            break;
        case SEHComponent.ERideEvent.Atk1:
            this.PlayAtk4Ani();
            break;
        case SEHComponent.ERideEvent.Atk2:
            this.PlayAtk5Ani();
            break;
        case SEHComponent.ERideEvent.Atk3:
            this.PlayAtk6Ani();
            break;
        case SEHComponent.ERideEvent.Collect:
            this.ReCheckShootAni("Collect0");
            this.PlayEatAni();
            break;
        case SEHComponent.ERideEvent.Retreat:
            this.mRideIdle = 2;
            this.ReCheckShootAni("Retreat0");
            this.PlayRetreatAni();
            break;
        }
    }

    /// <summary>
    /// While the rider is shooting or the mount is attacking, the rider's riding layer is blanked
    /// unless it already shows the clip about to play, so the caller's clip starts from an empty
    /// state.
    /// </summary>
    private void ReCheckShootAni(string isCurAniName)
    {
        bool isRideAtkAni = false;
        if (this.mSEHRide != null)
        {
            isRideAtkAni = this.mSEHRide.pIsAtkAni;
        }
        if (this.mIsShootAni || isRideAtkAni)
        {
            if (!this.mSEHAni_0.IsSpecificAni(isCurAniName, 0))
            {
                this.PlayEmptyAni();
            }
        }
    }

    protected enum EClearInfoData
    {
        All,
        A0_Direction,
        A1_Layer
    }

    /// <summary>
    /// Values double as bit positions in mDirectionVal, with None (0) reserved for the empty mask.
    /// </summary>
    private enum EDirectionType
    {
        None,
        Forward,
        Left,
        Right,
        Back
    }

    private enum EGroundType
    {
        Normal,
        Water
    }

    /// <summary>
    /// Only Action and Reborn leave LockStatue false; every other value locks input and movement.
    /// </summary>
    protected enum ESEHActionType
    {
        None,
        Action,
        Die,
        Reborn,
        Victory,
        Ride,
        Down
    }

    private enum EWeaponType
    {
        Close,
        Far,
        Ride
    }
}
