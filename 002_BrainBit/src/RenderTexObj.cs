using UnityEngine;

/// <summary>
/// An off-screen stage: an orthographic camera rendering into its own RenderTexture, looking at
/// pIdleRoot, where the models to show are placed. Each stage stands far from the world and from
/// the other stages.
/// </summary>
public class RenderTexObj
{
    private const int RenderTexSize = 512;
    private static int mStageCount = 0;

    private GameObject mStage;
    private Transform mIdleRoot;
    private Camera mCamera;
    private RenderTexture mRenderTex;

    public RenderTexObj()
    {
        mStageCount++;
        mStage = new GameObject("RenderTexObj");
        mStage.transform.position = new Vector3(1000f * mStageCount, -1000f, 0f);

        mIdleRoot = new GameObject("Idles").transform;
        mIdleRoot.SetParent(mStage.transform);
        mIdleRoot.localPosition = Vector3.zero;
        mIdleRoot.localRotation = Quaternion.identity;

        mRenderTex = new RenderTexture(RenderTexSize, RenderTexSize, 24);
        mRenderTex.name = "RenderIdleRT";

        // The camera stands in front of the models and looks back at them.
        GameObject cameraObj = new GameObject("IdleCamera");
        cameraObj.transform.SetParent(mStage.transform);
        cameraObj.transform.localPosition = new Vector3(0f, 0f, 10f);
        cameraObj.transform.localEulerAngles = new Vector3(0f, 180f, 0f);
        mCamera = cameraObj.AddComponent<Camera>();
        mCamera.clearFlags = CameraClearFlags.SolidColor;
        mCamera.backgroundColor = new Color(0f, 0f, 0f, 0f);
        mCamera.orthographic = true;
        mCamera.orthographicSize = 1f;
        mCamera.nearClipPlane = 0.1f;
        mCamera.farClipPlane = 20f;
        mCamera.targetTexture = mRenderTex;
    }

    public float pCameraOrthographicSize
    {
        set { mCamera.orthographicSize = value; }
    }

    public Transform pIdleRoot
    {
        get { return mIdleRoot; }
    }

    public RenderTexture pRenderTexture
    {
        get { return mRenderTex; }
    }

    public void Release()
    {
        mCamera.targetTexture = null;
        mRenderTex.Release();
        Object.Destroy(mStage);
        mStage = null;
        mIdleRoot = null;
        mCamera = null;
        mRenderTex = null;
    }
}
