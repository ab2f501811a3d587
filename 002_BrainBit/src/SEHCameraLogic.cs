/*
 * Exposes the camera rig's CameraFollow and its first child's SEHCameraShake through a static
 * instance set in Awake. Instance is null before that Awake runs, and it refers to the most
 * recently awakened one afterwards.
 */
using UnityEngine;

/// <summary>
/// 摄像机相关的逻辑
/// </summary>
public class SEHCameraLogic : MonoBehaviour 
{
    private static object mLock = new object();
    private static SEHCameraLogic mInstance;

    private Transform mTrans;
    private CameraFollow mFollow;
    public SEHCameraShake mShake;

	public SEHCameraLogic() {}


    public static SEHCameraLogic Instance
    {
        get
        {
            lock (mLock)
            {
                return mInstance;
            }
        }
    }

    // 摄像机方面的一些功能逻辑
    public CameraFollow pFollow {
        get
        {
            return mFollow;
        }
    }
    // 摄像机抖动
    public SEHCameraShake pShake
    {
        get
        {
            return mShake;
        }
    }

	// Use this for initialization
	void Awake () 
    {
        mInstance = this;
        mTrans = transform;
        mFollow = mTrans.GetComponent<CameraFollow>();
        // Child 0 must carry the shake component; otherwise pShake is null.
        mShake = mTrans.GetChild(0).GetComponent<SEHCameraShake>();
    }
}
