/*
 * Shakes this transform by putting it at a random point within shakeValue of a stored local rest
 * position every Update, until the time budget from SetShake runs out, then returns it to rest.
 */
using UnityEngine;

public class SEHCameraShake : MonoBehaviour
{
	//震动
	private Transform myTrans;
	private bool mIsShake;
	private float mShakeTotalTime;
	private float mShakeAmount;
	private float mDecreaseFactor;
	private Vector3 mOriginalPos;

	void Awake()
	{
		myTrans = this.transform;
		mIsShake = false;
	}

	public void SetShake(float totalTime=0.5f,float shakeValue=0.03f,float factor=1)
	{
		// The rest position is stored only when no shake is already running.
		if (!mIsShake)
		{
			mOriginalPos = myTrans.localPosition;
		}
		mIsShake = true;
		mShakeTotalTime = totalTime;
		mShakeAmount = shakeValue;
		mDecreaseFactor = factor;
	}

	void Update()
	{
		if (mIsShake == false) return;
		if (mShakeTotalTime > 0f)
		{
			myTrans.localPosition = mOriginalPos + Random.insideUnitSphere * mShakeAmount;
			// Unscaled time keeps the shake going when timeScale is 0; with factor 2, a 0.5 budget
			// lasts about 0.25 seconds.
			mShakeTotalTime -= Time.unscaledDeltaTime * mDecreaseFactor;
		}
		else
		{
			mShakeTotalTime = 0f;
            myTrans.localPosition = mOriginalPos;
			mIsShake = false;
		}
	}
}
