/*
 * Drives a second dragon Animator, which Awake takes from the second child of the first child,
 * using the same names as SEHDragonAni: the enum name is the state and that name plus "Trigger" is
 * the trigger. Movement, idle and effect animations fire their trigger only when the state isn't
 * already playing, or jump in with Play on a chosen layer when a normalized time is given. Attack,
 * combined idle/walk attack and Die2 values always reset and refire their trigger. It also fires
 * an "EmptyTrigger", reports loop progress and checks the current state on any layer.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;
public class SEHDragonAni_0 : MonoBehaviour
{
    private Animator mAnimator;
    private string mLastTrigger;
    private StringBuilder mStbAniName = new StringBuilder(10);
    private StringBuilder mStbTrigger = new StringBuilder(30);
    private AnimatorStateInfo mInfo;
    #region MonoBehaviour
    private void Awake()
    {
        mAnimator = transform.GetChild(0).GetChild(1).GetComponent<Animator>();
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
    public void PlayEmptyAni()
    {
        if (!mAnimator.gameObject.activeInHierarchy)
        {
            return;
        }
        // This trigger is not recorded in mLastTrigger, so the next PlayAni does not reset it.
        mAnimator.SetTrigger("EmptyTrigger");
    }
    public void PlayAni(EDragonAniType playAnim, float aniSpeed = 1f, float normalized = -1f, int layer = 0)
    {
        if (!mAnimator.gameObject.activeInHierarchy)
        {
            return;
        }
        if (!string.IsNullOrEmpty(mLastTrigger))
        {
            mAnimator.ResetTrigger(mLastTrigger);
        }
        mStbTrigger.Remove(0, mStbTrigger.Length);
        bool bMust = false;
        switch (playAnim)
        {
            case EDragonAniType.Collect0:
            case EDragonAniType.Retreat0:
            case EDragonAniType.Walk0:
            case EDragonAniType.Quickly:
            case EDragonAniType.Roar:
            case EDragonAniType.Tail:
            case EDragonAniType.Violent:
            case EDragonAniType.Idle:
                SetStbAni(playAnim.ToString());
                mStbTrigger.Append(mStbAniName.ToString());
                mStbTrigger.Append("Trigger");
                break;
            case EDragonAniType.Idle_Atk0:
            case EDragonAniType.Walk_Atk0:
            case EDragonAniType.Atk4:
            case EDragonAniType.Atk5:
            case EDragonAniType.Atk6:
            case EDragonAniType.Die2:
                {
                    // For this group, reset then set refires the trigger even if the state is
                    // already playing, and normalized and layer are not used.
                    bMust = true;
                    SetStbAni(playAnim.ToString());
                    mStbTrigger.Append(mStbAniName.ToString());
                    mStbTrigger.Append("Trigger");
                    break;
                }
            default:
                break;
        }
        // The already-playing check reads layer 0 whatever layer is passed; only Play uses the
        // layer argument.
        mInfo = mAnimator.GetCurrentAnimatorStateInfo(0);
        if (bMust)
        {
            mAnimator.ResetTrigger(mStbTrigger.ToString());
            mAnimator.SetTrigger(mStbTrigger.ToString());
        }
        else
        {
            if (normalized == -1)
            {
                if (!mInfo.IsName(mStbAniName.ToString()))
                {
                    mAnimator.SetTrigger(mStbTrigger.ToString());
                }
            }
            else
            {
                mAnimator.Play(mStbAniName.ToString(), layer, normalized);
            }
        }
        mLastTrigger = mStbTrigger.ToString();
    }
    public float GetNormalizeAni(int layer)
    {
        mInfo = mAnimator.GetCurrentAnimatorStateInfo(layer);

        // Truncating keeps only the fraction: a normalizedTime of 2.35 gives 2 and returns 0.35,
        // the progress through the current loop.
        int n = (int)mInfo.normalizedTime;
        return (mInfo.normalizedTime - n);
    }
    public bool IsSpecificAni(string aniName, int layer = 0)
    {
        mInfo = mAnimator.GetCurrentAnimatorStateInfo(layer);
        if (mInfo.IsName(aniName))
        {
            return true;
        }
        return false;
    }
    #endregion
}
