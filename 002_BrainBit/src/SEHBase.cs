/*
 * Maps Unity's lifecycle callbacks onto virtual hooks for subclasses. OnCreate runs after Awake
 * caches the transform, OnShow runs on each enable, and OnUpdate and OnFixedUpdate run on every
 * call. OnLimitUpdate runs every 4th frame and OnLimitFixedUpdate every 6th physics step.
 */
using System;
using UnityEngine;

public class SEHBase : MonoBehaviour
{
    protected Transform mTrans;
    int mUpdateFrame;
    int mFixeUpdateFrame;

    void Awake()
    {
        mTrans = transform;
        OnCreate();
    }

    protected virtual void OnCreate()
    {
    }

    void OnEnable() 
    {
        // The counters reset on each enable, so the throttled hooks first fire on the 4th frame
        // and the 6th step after reactivation.
        mUpdateFrame = 0;
        mFixeUpdateFrame = 0;
        OnShow();
    }

    protected virtual void OnShow()
    {
    }

    void Update()
    {
        OnUpdate();
        mUpdateFrame++;
        if(mUpdateFrame >= 4)
        {
            mUpdateFrame = 0;
            OnLimitUpdate();
        }
    }

    protected virtual void OnUpdate()
    {
    }

    protected virtual void OnLimitUpdate()
    {
    }

    void FixedUpdate()
    {
        OnFixedUpdate();
        mFixeUpdateFrame++;

        if (mFixeUpdateFrame >= 6)
        {
            mFixeUpdateFrame = 0;
            OnLimitFixedUpdate();
        }
    }

    protected virtual void OnFixedUpdate()
    {
    }

    protected virtual void OnLimitFixedUpdate()
    {
    }

    protected float GetCaculate(float value)
    {
        return Time.deltaTime * value;
    }

    protected Vector3 GetDownDir()
    {
        return mTrans.up * -1.0f;
    }

    protected bool TargetDirection(Transform selfTrans , Transform targetTrans)
    {
        bool direction = false;
        Vector3 tempDir = targetTrans.position - selfTrans.position;
        // Returns true when the target is in front of selfTrans or exactly beside it, since the
        // dot product with forward only needs to be at least 0.
        direction = Vector3.Dot(selfTrans.forward, tempDir.normalized) >= 0;

        return direction;
    }

    protected bool TargetDirection(Vector3 selfPoint, Vector3 targetPoint)
    {
        // Compares the two vectors as given, with no position subtraction, and requires a result
        // strictly above 0.
        return Vector3.Dot(selfPoint, targetPoint) > 0;
    }

    protected int ToInt(System.Enum e)
    {
        return e.GetHashCode();
    }
}
