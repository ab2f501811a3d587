/*
 * Pushes the prop forward with pSpeed force every physics step, adds speed times deltaTime to a
 * distance total, and recycles the prop once that total reaches pRecycleDis; OnShow resets the
 * total. At a steady 20 units/s, the default 60 is reached after 3 seconds.
 */
using UnityEngine;
using RewrieteInspector;

public class SEHPropLine : SEHPropBase
{
    float mCurDis;
    [Rename("初始速度")]
    public float pSpeed = 20.0f;
    [Rename("回收距离")]
    public float pRecycleDis = 60.0f;

    protected override void OnShow()
    {
        mCurDis = 0;
    }

    void FixedUpdate()
    {
        if (mRigidbody == null)
        {
            return;
        }

        mRigidbody.AddForce(mTrans.forward * pSpeed);

        mCurDis += mRigidbody.velocity.magnitude * Time.deltaTime;
        if (mCurDis >= pRecycleDis)
        {
            Recycle();
        }
    }
}
