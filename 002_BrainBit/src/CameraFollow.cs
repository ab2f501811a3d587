/*
 * Places the camera rig on a circle around the player in LateUpdate and points it at the player's
 * camera point. The angle from the player's up axis is moved by SetPullUp and SetDropDown within
 * set limits. The player is looked up lazily and receives the rig's head point once it is found.
 * Field of view either eases toward a target given to SetFov(bool, float), which Update drives, or
 * is nudged and clamped by SetFov(float). The turn calls rotate the player or its ride, and a
 * raycast through ArrowDir gives an aim point.
 */
using UnityEngine;
using RewrieteInspector;

/// <summary>
/// 摄像机跟随
/// </summary>
public class CameraFollow : MonoBehaviour
{
    private enum EUpDownType { None, Up, Down }

    private EUpDownType mEUpDownType;
    private Transform mTrans;
    private Vector3 mCurPos;

    // 摄像机
    private Camera mCamera;
    // 目标 Transform
    private Transform mTransTarget;
    // 目标 摄像机 Point
    private Transform mTransCamPoint;
    // 目标 头部 Transform
    private Transform mTransHeadPoint;
    // 射箭方向
    private Transform mTransArrowDir;

    [Rename("上拉最大弧度")]
    public float pPullUpRad = 0.65f;
    [Rename("默认弧度")]
    public float pNorRed = 1.1f;
    [Rename("下拉最大弧度")]
    public float pDropDownRad = 1.4f;
    [Rename("旋转速度")]
    public float pRotaSpeed = 30f;

    [Rename("最大FOV")]
    public float pMaxFov = 60f;
    [Rename("默认FOV")]
    public float pNorFov = 50f;
    [Rename("最小FOV")]
    public float pMinFov = 40f;

    [Rename("远近")]
    public float pMaxDistance;
    [Rename("高度")]
    public float pHeight;

    /// <summary>
    /// Distance the rig keeps from the target, computed once in Start as the hypotenuse of
    /// pMaxDistance and pHeight; for example, 6 and 8 give 10. Changing those fields later has no
    /// effect on it.
    /// </summary>
    private float mRadius;
    /// <summary>
    /// Current angle in radians, measured from the target's up axis. It starts at pNorRed and
    /// SetPullUp and SetDropDown hold it within [pPullUpRad, pDropDownRad].
    /// </summary>
    private float mCurRed;

    // 角色
    private UserCtl mPlayer;

    // 是否是FOV
    private bool mIsFov;
    // 当前FOV
    private float mCurFov;

    // 屏幕中心点
    private Vector3 mScreenCenter =
        new Vector3(Screen.width * 0.5f, Screen.height * 0.5f);


	public CameraFollow() {}

    // 摄像机
    public Camera pCamera { get { return mCamera; } }
    // 摄像机 Transform
    public Transform pTransCam { get { return mCamera.transform; } }

	void Awake() 
	{
		mTrans = transform;
        // Needs children named Camera, HeadPoint and Camera/ArrowDir; a missing Camera child
        // throws here.
        mCamera = mTrans.Find("Camera").GetComponent<Camera>();
        mTransHeadPoint = mTrans.Find("HeadPoint");
        mTransArrowDir = mTrans.Find("Camera/ArrowDir");
    }

    void OnEnable()
    {
        mIsFov = false;
    }

	// Use this for initialization
	void Start () 
	{
        mRadius = Mathf.Sqrt(pMaxDistance * pMaxDistance + pHeight * pHeight);
        mCurRed = pNorRed;
    }
	
	// Update is called once per frame
	void Update () 
	{
        SubUpdate();

        if (Input.GetKeyDown(KeyCode.F1))
        {
            GetArrowReflectionPoint();
        }
	}

    private void SubUpdate()
    {
        FOVLogic();
    }

    private void FOVLogic()
    {
        if (mIsFov)
        {
            // Lerp by deltaTime closes a fraction of the remaining gap each frame, so the change
            // slows as it nears the target; for example, 50 toward 60 at dt 0.02 gives 50.2.
            // Within 1 degree it snaps to the target and stops.
            mCamera.fieldOfView = Mathf.Lerp(mCamera.fieldOfView, mCurFov, Time.deltaTime);
            if (Mathf.Abs(mCamera.fieldOfView - mCurFov) < 1f)
            {
                mIsFov = false;
                mCamera.fieldOfView = mCurFov;
            }
        }
    }

    void LateUpdate()
    {
        // 摄像机跟随
        if (mTransTarget == null)
        {
            // Until a player exists, each frame retries the lookup and skips positioning. The
            // frame that finds the player also returns early, so the first placement happens on
            // the next frame.
            mPlayer = SingletonNoMono<SEHComponent>.Instance.pPlayer;
            if (mPlayer != null)
            {
                mPlayer.NotifyHeadTarget(mTransHeadPoint);
                mTransTarget = mPlayer.transform;
                mTransCamPoint = mPlayer.pTransCameraPoint;
            }
            return;
        }

        // The rig sits behind and above the target. With a radius of 10 and an angle of 1.1, sin
        // 0.891 and cos 0.454 put it about 8.9 back and 4.5 up; smaller angles lift it toward
        // overhead.
        mCurPos = mTransTarget.position + mTransTarget.forward * -1f * Mathf.Sin(mCurRed) * mRadius
                + mTransTarget.up * Mathf.Cos(mCurRed) * mRadius;
        mTrans.position = mCurPos;
        mTrans.LookAt(mTransCamPoint);
    }

    private void SetUpDownType(EUpDownType type)
    {
        if (mEUpDownType == type)
        {
            return;
        }

        mEUpDownType = type;
        switch (type)
        {
            case EUpDownType.Up: break;
            case EUpDownType.Down: break;
        }
    }

    private float GetAngle()
    {
        Vector3 dir = mTransCamPoint.position - mTrans.position;
        int sign = 1;

        if (mTrans.position.y < mTransCamPoint.position.y)
        {
            sign = -1;
        }

        float angle = Vector3.Angle(dir, mTransCamPoint.forward) * sign;

        return angle;
    }

    public void SetPullUp()
    {
        // Lowers the angle by one radian per second, which swings the rig upward, and stops at
        // pPullUpRad.
        mCurRed -= Time.deltaTime;
        if (mCurRed <= pPullUpRad)
        {
            mCurRed = pPullUpRad;
        }
    }

    public void SetDropDown()
    {
        // Raises the angle by one radian per second, which lowers the rig toward the target's
        // level, and stops at pDropDownRad.
        mCurRed += Time.deltaTime;
        if (mCurRed >= pDropDownRad)
        {
            mCurRed = pDropDownRad;
        }
    }

    public void SetTurnLeft(float offset = 1)
    {
        if (mTransTarget != null)
        {
            // While riding, the pet is turned instead of the player. offset scales only the ride
            // turn; the player branch turns at a flat pRotaSpeed per second.
            if (mPlayer.pSEHRidePet != null)
            {
                mPlayer.pSEHRidePet.transform.Rotate(-1 * mTransTarget.up * pRotaSpeed * Time.deltaTime * offset);
            }
            else
            {
                mTransTarget.Rotate(-1 * mTransTarget.up * pRotaSpeed * Time.deltaTime);
            }
        }
    }

    public void SetTurnRight(float offset = 1)
    {
        if (mTransTarget != null)
        {
            if (mPlayer.pSEHRidePet != null)
            {
                mPlayer.pSEHRidePet.transform.Rotate(1 * mTransTarget.up * pRotaSpeed * Time.deltaTime * offset);
            }
            else
            {
                mTransTarget.Rotate(1 * mTransTarget.up * pRotaSpeed * Time.deltaTime);
            }
        }
    }

    public void SetFov(bool isDefault, float value)
    {
        mIsFov = true;
        if (isDefault)
        {
            mCurFov = pNorFov;
        }
        else
        {
            mCurFov = value;
        }
    }

    /// <summary>
    /// value is a rate per second, and the result is clamped to [pMinFov, pMaxFov]. An eased change
    /// still in progress keeps pulling toward mCurFov afterwards.
    /// </summary>
    public void SetFov(float value)
    {
        mCamera.fieldOfView += Time.deltaTime * value;
        if (mCamera.fieldOfView >= pMaxFov)
        {
            mCamera.fieldOfView = pMaxFov;
        }
            
        else if (mCamera.fieldOfView <= pMinFov)
        {
            mCamera.fieldOfView = pMinFov;
        }
            
    }

    public void ResetCamera()
    {
        // Snaps the angle and FOV to their defaults, but leaves mIsFov as it is, so a pending
        // eased change still runs.
        mCurRed = pNorRed;
        mCamera.fieldOfView = pNorFov;
    }


    public Vector3 GetArrowReflectionPoint()
    {
        Vector3 pos = Vector3.zero;

        // The ray goes from the rig through the ArrowDir child and is limited to a layer mask.
        // Vector3.zero is returned when nothing is hit, so it also means "no hit".
        Vector3 v = mTransArrowDir.position - mTrans.position;
        RaycastHit hit;
        if (Physics.Raycast(mTrans.position, v, out hit, float.MaxValue, (1 << 13) | (1 << 14) | (1 << 18)))
        {
            if (hit.transform != null)
            {
                pos = hit.point;
            }
        }

        return pos;
    }

    public void NotifyArrowAim(bool active)
    {
        mTransArrowDir.gameObject.SetActive(active);
    }
}
