/*
 * Reports an Animator state's enter or exit to the SEHMonBase two levels above the Animator.
 * pEAniJudgeType is read as a bit mask: value 1 reports enter, 2 reports exit and 3 reports both.
 * Atk states call NotifyAtkAni with 0 on enter and 2 on exit. Walk states call NotifyWalkAni with
 * true, then false.
 */
using RewrieteInspector;
using UnityEngine;

public class SEHMonAniStatue : StateMachineBehaviour {
    
    public enum EAniJudgeType {
        Enter,
        Exit,
    }
    
    public enum EAniStateType {
        None,
        Atk,
        Walk,
    }

    [EnumFlags("动画判断类型")] 
    public EAniJudgeType pEAniJudgeType;
    
    [Rename("动画类型")]
    public EAniStateType pEAniStateType;

    private SEHMonBase mSEH;

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
        base.OnStateEnter(animator, stateInfo, layerIndex);
        // Looked up on every enter and cached, so OnStateExit reports to the component found at
        // the latest enter. Exit does nothing if no enter set it.
        mSEH = animator.transform.parent.parent.GetComponent<SEHMonBase>();
        int value = (int)pEAniJudgeType;
        // 1 << Enter is 1 and 1 << Exit is 2, so a stored value of 2 skips this branch and reports
        // exit only.
        if ((value & (1 << (int)EAniJudgeType.Enter)) == (1 << (int)EAniJudgeType.Enter)) {
            if (mSEH == null) {
                return;
            }
            switch (pEAniStateType) {
                case EAniStateType.None:
                    break;
                case EAniStateType.Atk:
                    mSEH.NotifyAtkAni(0);
                    break;
                case EAniStateType.Walk:
                    mSEH.NotifyWalkAni(true);
                    break;
                default:
                    break;
            }
        }
    }

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
        base.OnStateExit(animator, stateInfo, layerIndex);
        int value = (int)pEAniJudgeType;
        if ((value & (1 << (int)EAniJudgeType.Exit)) == (1 << (int)EAniJudgeType.Exit)) {
            if (mSEH == null) {
                return;
            }
            switch (pEAniStateType) {
                case EAniStateType.None:
                    break;
                case EAniStateType.Atk:
                    mSEH.NotifyAtkAni(2);
                    break;
                case EAniStateType.Walk:
                    mSEH.NotifyWalkAni(false);
                    break;
                default:
                    break;
            }
        }
    }
}
