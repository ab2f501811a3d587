/*
 * Scales this object to cover the camera view at its own distance: after the first frame it
 * measures the screen edges in world space to set y and z scale, then every sixth frame
 * re-measures only if the screen size changed.
 */
using UnityEngine;
using System.Collections;

public class MainSky : MonoBehaviour
{
	private Transform myTrans;
	private Vector3 mInitSkyScale;
	private int mUpdateFrame;
	private int mWidth;
	private int mHeight;
	void Awake()
	{
		myTrans = transform;
	}

	void Start()
	{
		mWidth = Screen.width;
		mHeight = Screen.height;
		StartCoroutine(DealyCaculate());
	}

	IEnumerator DealyCaculate()
	{
		yield return new WaitForEndOfFrame();
		SetSkyScale();
	}

	void SetSkyScale()
	{
		Camera pCamera = UISceneCameraManager.Instance.pCamera;

		// The world x position serves as the camera distance, and screen width maps onto world z.
		float pMyWorldPointZ = myTrans.position.x;
		float minZ = pCamera.ScreenToWorldPoint(new Vector3(0, Screen.height / 2f, pMyWorldPointZ)).z;
		float maxZ = pCamera.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height / 2f, pMyWorldPointZ)).z;
		// Half of the full span: edges at z -8 and 8 give 8, so z scale becomes 1.6.
		float WorldWidth = Mathf.Abs(maxZ - minZ) * 0.5f;

		float minY = pCamera.ScreenToWorldPoint(new Vector3(Screen.width / 2f, 0, pMyWorldPointZ)).y;
		float maxY = pCamera.ScreenToWorldPoint(new Vector3(Screen.width / 2f, Screen.height, pMyWorldPointZ)).y;
		float WorldHeigth = Mathf.Abs(minY - maxY) * 0.5f;
		myTrans.localScale = new Vector3(1, WorldHeigth / 5f, WorldWidth / 5f);
	}

	void Update()
	{
		mUpdateFrame++;
		if (mUpdateFrame % 6 == 0)
		{
			// Resetting stops the counter from growing without bound.
			mUpdateFrame = 0;
			OnLimitUpdate();
		}
	}

	void OnLimitUpdate()
	{
		if (Screen.width != mWidth || Screen.height != mHeight)
		{
			mWidth = Screen.width;
			mHeight = Screen.height;
			SetSkyScale();
		}
	}
}
