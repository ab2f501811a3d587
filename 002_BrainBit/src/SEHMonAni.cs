/*
 * Drives a monster's Animator from an EMonAniType by building a state name and its trigger name:
 * Atk gives state "Atk" and trigger "AtkTrigger". With the default normalized of -1, the trigger
 * fires only when layer 0 is not already in that state. Any other normalized value jumps straight
 * to the state at that point in the clip.
 */
using System.Collections.Generic;
using UnityEngine;

public class SEHMonAni : MonoBehaviour {

       
    private Animator mAnimator;
    
    private string mLastTrigger;

    private AnimatorStateInfo mInfo;
    
    private void Awake() {
         // The Animator sits on child 0 of child 0.
         mAnimator = transform.GetChild(0).GetChild(0).GetComponent<Animator>();
    }
     
    

    private System.Text.StringBuilder mStbAniName = new System.Text.StringBuilder(10);

    
    private System.Text.StringBuilder mStbTrigger = new System.Text.StringBuilder(30);

    private void SetStbAni (string name) {
        mStbAniName.Remove(0, mStbAniName.Length);
        mStbAniName.Append(name);
    }


    public void SetAniSpeed (float speed = 1) {
        mAnimator.speed = speed;
    }
    public void PlayAni(EMonAniType playAnim, float aniSpeed = 1 , float normalized = -1) {

        // Nothing happens while the model is inactive, and mLastTrigger keeps its value.
        if (!mAnimator.gameObject.activeInHierarchy) {
            return;
        }
        if (!string.IsNullOrEmpty(mLastTrigger)) {
            // Clears the previous call's trigger so that, if it was not yet consumed, it cannot
            // fire after this one.
            mAnimator.ResetTrigger(mLastTrigger);
        }
        mStbTrigger.Remove(0, mStbTrigger.Length);
        bool hasTrigger = false;

        switch (playAnim) {
            case EMonAniType.Idle:
            case EMonAniType.Walk:
            case EMonAniType.Atk:
            case EMonAniType.Run:
            case EMonAniType.Die:
            case EMonAniType.Dizzy:
                SetStbAni(playAnim.ToString());

                mStbTrigger.Append(mStbAniName.ToString());
                mStbTrigger.Append("Trigger");
                break;

        }


        mInfo = mAnimator.GetCurrentAnimatorStateInfo(0);

        if (hasTrigger) {
            mAnimator.ResetTrigger(mStbTrigger.ToString());
            mAnimator.SetTrigger(mStbTrigger.ToString());

        } else if (normalized == -1) {
            // A state that is already playing is not triggered again, so repeated calls don't
            // restart it.
            if (!mInfo.IsName(mStbAniName.ToString())) {
                mAnimator.SetTrigger(mStbTrigger.ToString());
            }
        } else {
            mAnimator.Play(mStbAniName.ToString(), 0, normalized);
        }

        mLastTrigger = mStbTrigger.ToString();
    }
}
