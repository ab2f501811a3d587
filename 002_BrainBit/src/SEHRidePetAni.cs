/*
 * Drives a ride pet's Animator from an ERidePetAniType value. The state name is the enum's text
 * and the trigger name is that text plus "Trigger". PlayAni either fires that trigger or jumps
 * straight to the state. The trigger it used is remembered so the next call can reset it first,
 * and the state info it samples is what GetAniNormalized reads later.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Text;

public class SEHRidePetAni : MonoBehaviour {
    private Animator mAnimator;
    private string mLastTrigger;
    private AnimatorStateInfo mInfo;
    private StringBuilder mStbAniName = new StringBuilder (10);
    private StringBuilder mStbTrigger = new StringBuilder (30);

    private void Awake() {
        // The Animator must sit on the first child of the first child; if either child is missing,
        // GetChild throws here.
        mAnimator = transform.GetChild (0).GetChild (0).GetComponent<Animator> ();
    }

    private void SetStbAni(string name) {
        mStbAniName.Remove (0, mStbAniName.Length);
        mStbAniName.Append (name);
    }

    public void SetAniSpeed(float speed = 1f) {
        mAnimator.speed = speed;
    }

    public void PlayAni(ERidePetAniType playAnim, float aniSpeed = 1f, float normalized = -1f) {
        if (!mAnimator.gameObject.activeInHierarchy)
            return;

        // Clearing the previous trigger keeps one that was never consumed from firing a stale
        // transition after the new request.
        if (!string.IsNullOrEmpty (mLastTrigger))
            mAnimator.ResetTrigger (mLastTrigger);

        mStbTrigger.Remove (0, mStbTrigger.Length);
        bool isAtk = false;
        switch (playAnim) {
        case ERidePetAniType.Idle:
        case ERidePetAniType.Walk:
        case ERidePetAniType.Die1:
        case ERidePetAniType.Collect:
        case ERidePetAniType.Quickly:
        case ERidePetAniType.Roar:
        case ERidePetAniType.Tail:
        case ERidePetAniType.Violent:
        case ERidePetAniType.Retreat:
            SetStbAni (playAnim.ToString ());
            mStbTrigger.Append (mStbAniName.ToString());
            mStbTrigger.Append ("Trigger");
            break;
        case ERidePetAniType.Atk1:
        case ERidePetAniType.Atk2:
        case ERidePetAniType.Atk3:
            isAtk = true;
            SetStbAni (playAnim.ToString ());
            mStbTrigger.Append (mStbAniName.ToString ());
            mStbTrigger.Append ("Trigger");
            break;
        }

        mInfo = mAnimator.GetCurrentAnimatorStateInfo (0);
        if (isAtk) {
            // Attacks reset and then set their trigger on every call, so the same attack can be
            // requested again while it is already playing.
            mAnimator.ResetTrigger (mStbTrigger.ToString ());
            mAnimator.SetTrigger (mStbTrigger.ToString ());
        } else {
            // With the default -1, a looping type only fires its trigger when layer 0 is not
            // already in that state, so repeated Walk calls don't restart Walk. Any other value
            // plays the state directly from that normalized time.
            if (normalized == -1) {
                if (!mInfo.IsName (mStbAniName.ToString ()))
                    mAnimator.SetTrigger (mStbTrigger.ToString ());
            } else
                mAnimator.Play (mStbAniName.ToString (), 0, normalized);
        }
        mLastTrigger = mStbTrigger.ToString ();
    }

    public float GetAniNormalized(string aniName) {
        if (mInfo.IsName (aniName)) {
            // This reads the info sampled in the last PlayAni, not a fresh one. The integer part
            // counts finished loops, so a normalizedTime of 2.3 returns 0.3.
            int count = (int)mInfo.normalizedTime;
            return mInfo.normalizedTime - count;
        }
        return 0f;
    }
}
