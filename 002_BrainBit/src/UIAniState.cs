/*
 * Animator state behaviour that toggles objects while its state is active, according to the chosen
 * type. Show activates a sibling effect object on enter and deactivates it on exit; the sibling's
 * name is the animator object's name plus "ui_effect". Empty deactivates every child of the
 * animator's object on enter and activates them all again on exit. None does nothing.
 */
using UnityEngine;

public class UIAniState : StateMachineBehaviour {

    public enum EUIAniType
    {
        None = 0,
        Show = 1,
        Empty = 2,
    }

    public EUIAniType mEUIAniType;

    //特效数据
    private Transform mEftTrans;
    private string mEftName = "ui_effect";

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        base.OnStateEnter(animator, stateInfo, layerIndex);
        switch(mEUIAniType)
        {
            case EUIAniType.None:
                break;
            case EUIAniType.Show:
                // The lookup is cached once it succeeds; for an object named "BtnPlay" it looks
                // for a sibling named "BtnPlayui_effect", and it tries again on each call until it
                // finds one.
                if(mEftTrans == null){
                    mEftTrans = animator.transform.parent.Find(animator.transform.name + mEftName);
                }
                if(mEftTrans != null){
                    mEftTrans.gameObject.SetActive(true);
                }
                break;
            case EUIAniType.Empty:
                Transform t = animator.transform;
                for(int i = 0, iMax = t.childCount; i < iMax; i++){
                    // On exit every child is activated, including any that were already inactive
                    // before the state began.
                    t.GetChild(i).gameObject.SetActive(false);
                }
                break;
        }
    }

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        base.OnStateExit(animator, stateInfo, layerIndex);
        switch (mEUIAniType)
        {
            case EUIAniType.None:
                break;
            case EUIAniType.Show:
                if (mEftTrans == null){
                    mEftTrans = animator.transform.parent.Find(animator.transform.name + mEftName);
                }
                if(mEftTrans != null){
                    mEftTrans.gameObject.SetActive(false);
                }
                break;
            case EUIAniType.Empty:
                Transform t = animator.transform;
                for (int i = 0, iMax = t.childCount; i < iMax; i++)
                {
                    t.GetChild(i).gameObject.SetActive(true);
                }
                break;
        }
    }
}
