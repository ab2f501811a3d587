/*
 * Prop car moved by a CharacterController once its first state update unlocks it. On each physics
 * step it can fall until a short downward ray finds ground, then sets its forward speed and stops
 * driving once it is pDisDrive away from the spot Init recorded.
 */
using UnityEngine;

public class ViewCarBase : PropBase
{
    [RewrieteInspector.Rename("速度")]
    public float pSpeed = 10;
    [RewrieteInspector.Rename("初始朝向角度")]
    public Vector3 pAngle = Vector3.zero;
    [RewrieteInspector.Rename("是否受重力影响")]
    public bool pIsGravity;

    [RewrieteInspector.Rename("距地面高度（需要重力）")]
    public float pHeight;

    [RewrieteInspector.Rename("行驶距离")]
    public float pDisDrive = 10;

    private Transform mTrans;
    private CharacterController mController;
    private bool mLock;
    private Vector3 mCurVelocity;
    private Quaternion mCurQuat;
    private Vector3 mMoveDir;
    private bool mIsGround;
    private Vector3 mPosStart;

    public override void Init()
    {
        base.Init();

        mTrans = transform;
        mController = GetComponent<CharacterController>();
        mCurVelocity = Vector3.zero;
        mIsGround = false;
        mPosStart = mTrans.position;
    }

    protected override void UpdateState(float deltaTime, Vector3 pos, int state, int section)
    {
        base.UpdateState(deltaTime, pos, state, section);
        if (!mLock)
            mLock = true;
    }

    void FixedUpdate()
    {
        if (!mLock)
            return;

        OnFixedUpdate();

        mCurQuat = mTrans.rotation;
        // Velocity is kept in local axes and rotated by the current orientation, so z is always
        // the car's forward direction.
        mMoveDir = mCurQuat * mCurVelocity;

        // The value is passed to Move as this step's displacement, already scaled by delta time.
        mController.Move(mMoveDir);
    }

    void OnFixedUpdate()
    {
        RayCheckGround();
        SpeedValueLogic();
        CheckDisancte();
    }

    void RayCheckGround()
    {
        if (pIsGravity && !mIsGround)
        {
            RaycastHit rayh;

            // Casts a 0.28-unit ray toward local down against layer 13 only; on a hit the car
            // snaps to pHeight above the hit point and its fall speed is zeroed.
            if (Physics.Raycast(mTrans.position, GetDownDir(), out rayh, 0.28f, 1 << 13))
            {
                // Never reset after Init, so the ground check stops after the first landing.
                mIsGround = true;
                Vector3 pos = mTrans.position;

                pos.y = rayh.point.y + pHeight;

                mTrans.position = pos;
                mCurVelocity.y = 0;
            }
            else
            {
                mCurVelocity.y -= GetCaculate(7);
            }
        }
    }

    void SpeedValueLogic()
    {
        // With pSpeed 10 and a 0.02 step, this gives 0.2 units per step.
        mCurVelocity.z = GetCaculate(pSpeed);
    }

    void CheckDisancte()
    {
        // Runs after the speed is set, so once the distance is reached it overrides the speed on
        // every step.
        if (Vector3.Distance(mPosStart, mTrans.position) >= pDisDrive)
        {
            mCurVelocity.z = 0;
        }
    }

    Vector3 GetDownDir()
    {
        return mTrans.up * -1.0f;
    }

    float GetCaculate(float value)
    {
        return Time.deltaTime * value;
    }

    void OnValidate()
    {
        if (mTrans == null)
            mTrans = transform;
        // Applies pAngle in the editor whenever inspector values change.
        mTrans.localEulerAngles = pAngle;
    }
}
