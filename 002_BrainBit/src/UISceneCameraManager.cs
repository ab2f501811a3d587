/*
 * Lazily builds one camera rig from a Resources prefab on the first Instance access and adds this
 * component to it. FixedUpdate then eases the child "Camera" toward the local position, rotation
 * and field of view set by StartMove and StartFOV. Both calls write the shared speed mTime, so a
 * later call changes the speed of a transition already running. Each step covers a fraction of the
 * remaining gap and snaps once inside a small threshold. When the link state reaches Finish,
 * mAction is invoked with true and cleared. SwitchCamera toggles the main camera, and GetActiveCam
 * reports which camera is showing.
 */
using UnityEngine;
using System;

public class UISceneCameraManager : MonoBehaviour
{
    /// <summary>
    /// Holding the lock turns the null check and the creation into one step across threads.
    /// </summary>
    private static System.Object mlock = new System.Object();

    private static UISceneCameraManager mInstance = null;
    /// <summary>
    /// Unity creates MonoBehaviours through AddComponent, which is how Instance builds this one.
    /// </summary>
    private UISceneCameraManager()
    {
    }
    public static UISceneCameraManager Instance
    {
        get 
        {
            lock (mlock)
            {
                if (mInstance == null)
                {
                    try
                    {
                        GameObject UISceneCameraGo = GameObject.Instantiate((GameObject)Resources.Load("Prefabs/Camera/Main Camera/UISceneCamera")) as GameObject;
                        UISceneCameraGo.SetActive(true);
                        UISceneCameraGo.name = "UISceneCamera";
                        UISceneCameraGo.transform.localPosition = Vector3.zero;
                        UISceneCameraGo.transform.localEulerAngles = Vector3.zero;
                        UISceneCameraGo.transform.localScale = Vector3.one;
                        // Awake runs inside AddComponent because the object is already active, so
                        // the camera fields are set when Instance returns.
                        mInstance = UISceneCameraGo.AddComponent<UISceneCameraManager>();
                    }
                    catch(UnityException e)
                    {
                        // A caught UnityException is logged and mInstance stays null, so the next
                        // access tries to build the rig again.
                        Debug.LogError(e.Message);
                    }
                }
                return mInstance; 
            }
        }
    }

    private Transform mCameraParent;
    public Transform pCameraParent
    {
        get
        {
            return mCameraParent;
        }
    }

    private Transform mCameraTrans;
    public Transform pCameraTrans
    {
        get
        {
            return mCameraTrans;
        }
    }

    private Camera mCamera;
    public Camera pCamera
    {
        get
        {
            return mCamera;
        }
    }

    //是否参数相关
    private bool mIsMove;
    private bool mIsRota;
    private bool mIsFov;

    //参数
    private Vector3 mMovePos;
    private Quaternion mRotaQuat;
    private float mFOVValue;
    private float mTime;

    private void Awake()
    {
        mCameraParent = this.transform;
        // The prefab must have a direct child named Camera that holds a Camera component.
        mCameraTrans = mCameraParent.Find("Camera").transform;
        mCamera = mCameraTrans.GetComponent<Camera>();
    }


    private bool mIsStartMoveRote;

    private enum NorCamLinkAniCam
    {
        None,
        Start,
        Finish,
    }
    private NorCamLinkAniCam mNorCamLinkAniCam;

    private void FixedUpdate()
    {
        if (mIsStartMoveRote == true)
        {
            if (mIsMove == true)
            {
                // Each tick covers the fraction mTime*deltaTime*1.5 of the remaining gap. With
                // mTime 2 and a 0.02 step that is 6% per tick, so the approach slows and the 0.03
                // snap ends it. Lerp clamps t, so a fraction above 1 lands straight on the target.
                mCameraTrans.localPosition = Vector3.Lerp(mCameraTrans.localPosition, mMovePos, mTime * Time.deltaTime * 1.5f);
                if (Vector3.Distance(mCameraTrans.localPosition, mMovePos) < 0.03f)
                {
                    mCameraTrans.localPosition = mMovePos;
                    mIsMove = false;
                }
            }

            if (mIsRota == true)
            {
                mCameraTrans.localRotation = Quaternion.Slerp(mCameraTrans.localRotation, mRotaQuat,
                    Time.deltaTime * 1.5f * mTime);
                // Rotation eases the same way and snaps once it is within 0.04 degrees.
                if (Quaternion.Angle(mRotaQuat, mCameraTrans.localRotation) < 0.04f)
                {
                    mIsRota = false;
                    mCameraTrans.localRotation = mRotaQuat;
                }
            }

            // Either flag may start false, so the pass ends only when both are done.
            if (mIsMove == false && mIsRota == false)
            {
                mIsStartMoveRote = false;

                if (mNorCamLinkAniCam == NorCamLinkAniCam.Start)
                {
                    mNorCamLinkAniCam = NorCamLinkAniCam.Finish;
                }
            }
        }

        if (mIsFov == true)
        {
            float curFovValue = mCamera.fieldOfView;
            // FOV eases without the 1.5 factor and runs apart from the move pass. Unlike position
            // and rotation, its final value is not snapped.
            mCamera.fieldOfView = Mathf.Lerp(curFovValue, mFOVValue, mTime * Time.deltaTime);

            if (Mathf.Abs(mCamera.fieldOfView - mFOVValue) < 0.05f)
            {
                mIsFov = false;
            }
        }

        // Checked after the move pass in the same tick, so a Finish set above invokes the callback
        // at once.
        if (mNorCamLinkAniCam == NorCamLinkAniCam.Finish)
        {
            mNorCamLinkAniCam = NorCamLinkAniCam.None;
            if (mAction != null)
            {
                mAction(true);
                mAction = null;
            }
        }
    }

    public void Release()
    {
        // Clearing the static first lets the next Instance access build a fresh rig.
        mInstance = null;
        GameObject.Destroy(gameObject);
    }

    public void StartMove(Vector3 pos, bool isMove, Vector3 angel, bool isRota, float time)
    {
        SwitchCamera(false);

        mMovePos = pos;
        mIsMove = isMove;

        // Multiplying by identity leaves the Euler rotation unchanged.
        mRotaQuat = Quaternion.Euler(angel) * Quaternion.identity;
        mIsRota = isRota;
        mIsStartMoveRote = true;
        // Shared with StartFOV, so the last of the two calls sets the speed for both transitions.
        mTime = time;
    }

    public void StartFOV(float value, float time)
    {
        SwitchCamera(false);

        mFOVValue = value;

        mIsFov = true;
        mTime = time;
    }

    private Animator mAnimator;
    public Animator pAnimator
    {
        get
        {
            return mAnimator;
        }
    }

    private Camera mAniCamera;
    public Camera pAnicamera
    {
        get
        {
            return mAniCamera;
        }
    }

    private Transform mAniCameraTrans;

    ////全景
    private Transform mCamera_quanjingTrans;

    ////主仓位
    private Transform mCamera_zhuTrans;

    ////鸟槽
    private Transform mCamera_niaoTrans;

    ////输出口 抬升
    private Transform mCamera_shuTrans;

    ////循环车架
    private Transform mCamera_xunhuanTrans;

    ////垃圾仓
    private Transform mCamera_lajinTrans;

    private void AniCameraPart(string aniTriggerName, float time)
    {
        SwitchCamera(true);

        mAnimator.SetTrigger(aniTriggerName);
        // time is used as the Animator speed multiplier, so 2 plays the clip twice as fast.
        mAnimator.speed = time;
    }

    private bool mIsZoomIn;

    private bool mIsRoleCam;

    private void SwitchCamera(bool isRoleCam)
    {
        // true hides the main camera, after which GetActiveCam returns mAniCamera.
        mIsRoleCam = isRoleCam;
        
        if (isRoleCam)
        {
            mCamera.gameObject.SetActive(false);
        }
        else
        {
            mCamera.gameObject.SetActive(true);
        }
    }

    private System.Action<bool> mAction;
    public void SetAction(System.Action<bool> action)
    {
        mAction = action;
    }

    public Camera GetActiveCam()
    {
        Camera cam = null;
        // The active state of the main camera's object, as set by SwitchCamera, decides which
        // camera is returned.
        if (mCamera.gameObject.activeSelf)
        {
            cam = mCamera;
        }
        else
        {
            cam = mAniCamera;
        }
        return cam;
    }
}
