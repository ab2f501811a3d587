/*
 * Drives the dragon's Animator, which Awake finds on the first child of this object's first child.
 * PlayAni turns an EDragonAniType value into a state name equal to the enum name and a trigger
 * named that plus "Trigger". It clears the previous trigger, then either fires the new trigger or,
 * when a normalized time is given, jumps straight into the state with Play. Every call does
 * nothing while the Animator object is inactive, which ActiveAnimator controls.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class SEHDragonAni : MonoBehaviour
{
    private Animator mAnimator;
    private string mLastTrigger;
    private StringBuilder mStbAniName = new StringBuilder(10);
    private StringBuilder mStbTrigger = new StringBuilder(30);
    private AnimatorStateInfo mInfo;
    #region MonoBehaviour
    private void Awake()
    {
        // The Animator is found by a fixed hierarchy path, so a missing child or Animator makes
        // every later call throw.
        mAnimator = transform.GetChild(0).GetChild(0).GetComponent<Animator>();
    }
    #endregion
    #region 外部接口
    public void ActiveAnimator(bool isActive)
    {
        mAnimator.gameObject.SetActive(isActive);
    }
    #endregion
    #region 核心接口
    private void SetStbAni(string name)
    {
        mStbAniName.Remove(0, mStbAniName.Length);
        mStbAniName.Append(name);
    }
    public void SetAniSpeed(float speed = 1f)
    {
        mAnimator.speed = speed;
    }
    public void PlayAni(EDragonAniType playAnim, float aniSpeed = 1f, float normalized = -1f)
    {
        if (!mAnimator.gameObject.activeInHierarchy)
        {
            return;
        }
        if (!string.IsNullOrEmpty(mLastTrigger))
        {
            // Clearing the trigger set by the previous call keeps an unconsumed one from firing
            // after this new request.
            mAnimator.ResetTrigger(mLastTrigger);
        }
        mStbTrigger.Remove(0, mStbTrigger.Length);
        bool bMust = false;
        switch (playAnim)
        {
            case EDragonAniType.Walk1:
            case EDragonAniType.Run1:
            case EDragonAniType.Atk1:
            case EDragonAniType.Atk2:
            case EDragonAniType.Atk3:
            case EDragonAniType.Die1:
            case EDragonAniType.Collect1:
            case EDragonAniType.Change1:
            case EDragonAniType.Change2:
            case EDragonAniType.Die2:
            case EDragonAniType.Atk0:
            case EDragonAniType.Idle1:
            case EDragonAniType.Idle2:
            case EDragonAniType.Walk2:
            case EDragonAniType.Retreat1:
            case EDragonAniType.Retreat2:
            case EDragonAniType.Run2:
            case EDragonAniType.Die3:
            case EDragonAniType.Collect2:
                // For example Walk2 gives state "Walk2" and trigger "Walk2Trigger", so the
                // controller must use those exact names.
                SetStbAni(playAnim.ToString());
                mStbTrigger.Append(mStbAniName.ToString());
                mStbTrigger.Append("Trigger");
                break;
            default:
                break;
        }
        mInfo = mAnimator.GetCurrentAnimatorStateInfo(0);
        if (bMust)
        {
            mAnimator.ResetTrigger(mStbTrigger.ToString());
            mAnimator.SetTrigger(mStbTrigger.ToString());
        }
        else
        {
            // A value of -1 means the transition goes by trigger; any other value, such as 0.5,
            // plays the state on layer 0 from halfway through.
            if (normalized == -1)
            {
                // When the Animator is already in the state, no trigger is set, so repeated calls
                // neither restart nor queue it.
                if (!mInfo.IsName(mStbAniName.ToString()))
                {
                    mAnimator.SetTrigger(mStbTrigger.ToString());
                }
            }
            else
            {
                mAnimator.Play(mStbAniName.ToString(), 0, normalized);
            }
        }
        mLastTrigger = mStbTrigger.ToString();
    }
    public bool IsPlayingAni(string aniName, int layerIndex = 0)
    {
        bool bPlaying = false;
        mInfo = mAnimator.GetCurrentAnimatorStateInfo(layerIndex);
        if (mInfo.IsName(aniName))
        {
            bPlaying = true;
        }
        return bPlaying;
    }
    #endregion
}
