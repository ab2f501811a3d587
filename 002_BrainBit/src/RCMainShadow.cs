/*
 * Builds a ground shadow under a given parent from a prefab that holds a flattened mesh and a
 * top-down orthographic camera. InitShadow creates the prefab and places the mesh and camera with
 * one of two fixed layouts, one for the main role and one for the second role. It then gives the
 * camera a copy of a render texture and gives the mesh a copy of a material whose main texture is
 * that render texture, so the mesh shows what the camera renders. Release destroys the instance
 * and nulls all five cached references, so the accessors return null before InitShadow and after
 * Release.
 */
using UnityEngine;

public class RCMainShadow {

    private Transform mTransform, mShadowTrans;

    public Transform mShadowCameraTrans;

    private Camera mShadownCamera;

    private MeshRenderer mShadowMesh;

    public RCMainShadow()
    {
    }

    public Transform pTransform
    {
        get { return mTransform; }
    }

    public Transform pShadowTrans
    {
        get { return mShadowTrans; }
    }

    public Transform pShadowCameraTrans
    {
        get { return mShadowCameraTrans; }
    }

	/// <summary>
	/// Returns false, with no field set, only when the prefab fails to load; a missing render
	/// texture or material still returns true.
	/// </summary>
	public bool InitShadow(Transform parent, bool isMainRole)
    {
        bool load = false;
        Object obj = Resources.Load("Prefabs/MSHero/Shadow_Main");
        if(obj != null)
        {
            GameObject shadowObj = Object.Instantiate(obj) as GameObject;
            mTransform = shadowObj.transform;
            mTransform.SetParent(parent);
            mTransform.localPosition = Vector3.zero;
            mTransform.localRotation = Quaternion.identity;
            mTransform.localScale = Vector3.one;

            // Both children are found by name, so a prefab without either child makes the
            // GetComponent calls fail on a null transform.
            mShadowTrans = mTransform.Find("ShadowObj_Main");
            mShadowMesh = mShadowTrans.GetComponent<MeshRenderer>();
            mShadowCameraTrans = mTransform.Find("ShadowCamera2");
            mShadownCamera = mShadowCameraTrans.GetComponent<Camera>();

            string remark = string.Empty;
            // The chosen remark sets both the layout and the resource names below; for example,
            // "MainRole" loads "TTMShadowMainRole" and then "TTMShadowMainRolem".
            if(isMainRole)
            {
                remark = "MainRole";
                mShadowTrans.localPosition = new Vector3(0.17f, 0, 0.52f);
                mShadowTrans.localEulerAngles = new Vector3(0, 180, 0);
                // A Y scale of 0 flattens the mesh onto its local ground plane.
                mShadowTrans.localScale = new Vector3(2, 0, 2);

                mShadowCameraTrans.localPosition = new Vector3(0.049f, 3.65f, 0.135f);
                // A pitch of 90 points the camera straight down; orthographic size 1 covers 2
                // units of ground vertically, against 1.2 units for the second role's size of 0.6.
                mShadowCameraTrans.localEulerAngles = new Vector3(90, 0, 0);
                mShadownCamera.orthographicSize = 1;
            }
            else
            {
                remark = "SecondRole";
                mShadowTrans.localPosition = new Vector3(0.08f, 0, -0.08f);
                mShadowTrans.localEulerAngles = new Vector3(0, 180, 0);
                mShadowTrans.localScale = new Vector3(1, 0, 1);

                mShadowCameraTrans.localPosition = new Vector3(-0.08f, 3.45f, -0.46f);
                mShadowCameraTrans.localEulerAngles = new Vector3(90, 0, 0);
                mShadownCamera.orthographicSize = 0.6f;
            }
            
            obj = Resources.Load("MainSceneShadow/TTMShadow" + remark);
            if(obj != null)
            {
                // Instantiate makes a new render texture, so each shadow instance renders into its
                // own target.
                RenderTexture rt = Object.Instantiate(obj) as RenderTexture;
                mShadownCamera.targetTexture = rt;
            }
            
            obj = Resources.Load("MainSceneShadow/TTMShadow" + remark + "m");
            if(obj != null)
            {
                Material shadowMat = Object.Instantiate(obj) as Material;
                // The material takes whatever target the camera has at this point, so it shows the
                // new texture only if that texture loaded above.
                shadowMat.mainTexture = mShadownCamera.targetTexture;
                mShadowMesh.material = shadowMat;
            }

            load = true;
        }

        return load;
    }

    public void Release()
    {
        // Needs a prior successful InitShadow, because mTransform is null until then.
        Object.Destroy(mTransform.gameObject);

        mTransform = null;
        mShadowTrans = null;
        mShadowCameraTrans = null;
        mShadownCamera = null;
        mShadowMesh = null;
    }
}
