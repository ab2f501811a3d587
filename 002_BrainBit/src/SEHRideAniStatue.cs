/*
 * Animator state behaviour that reports the ride pet's animation states to the SEHRidePet
 * component above the Animator. On state enter it finds and caches that component, then, if the
 * enter bit is set in pEAniJudgeType, calls the notify method matching pEAniStateType. On state
 * exit it reuses the cached component and, if the exit bit is set, sends the matching end
 * notifications. Exit relies on enter having run first, because only enter assigns mSEH.
 */
using UnityEngine;

/// <summary>
/// 骑宠动作执行判断
/// </summary>
public class SEHRideAniStatue : StateMachineBehaviour
{
    /// <summary>
    /// Each value is used as a bit position, not a mask: Enter is bit value 1 and Exit is bit value
    /// 2.
    /// </summary>
    public enum EAniJudgeType
    {
        /// <summary>
        /// 进入
        /// </summary>
        Enter = 0,
        /// <summary>
        /// 退出
        /// </summary>
        Exit = 1
    }

    /// <summary>
    /// 动画类型
    /// 所有动画归属到这些类之下
    /// </summary>
    public enum EAniStateType
    {
        None = 0,
        Atk,
        AtkDone,
        Collect,
        Roar,
        Tail,
        Violent,
        Quickly,
        Walk,
        Retreat
    }

    /// <summary>
    /// 判断类型：进入，退出
    /// </summary>
    [RewrieteInspector.EnumFlags("动画判断类型")]
    public EAniJudgeType pEAniJudgeType;

    /// <summary>
    /// 动画类型：攻击，吃东西，咆哮，尾巴
    /// </summary>
    [RewrieteInspector.Rename("动画类型")]
    public EAniStateType pEAniStateType;

    /// <summary>
    /// 脚本
    /// </summary>
    private SEHRidePet mSEH;

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        base.OnStateEnter(animator, stateInfo, layerIndex);

        // The pet component is expected on the Animator's grandparent. The lookup repeats on every
        // state entry, and OnStateExit uses its result.
        mSEH = animator.transform.parent.parent.GetComponent<SEHRidePet>();

        int ani = (int)pEAniJudgeType;

        // The field is read as a mask. A stored 1 enables the enter branch, 2 the exit branch and
        // 3 both, while 0 enables neither.
        if ((ani & (1 << (int)EAniJudgeType.Enter)) == (1 << (int)EAniJudgeType.Enter))
        {
            if (mSEH == null)
            {
                return;
            }

            switch (pEAniStateType)
            {
                case EAniStateType.Atk:
                    mSEH.NotifyAktAni(true);
                    break;
                // AtkDone acts only on enter, where it sends the direction notification. None,
                // Quickly, Walk and Retreat do nothing on enter.
                case EAniStateType.AtkDone:
                    mSEH.NotifyDirectionAni();
                    break;
                case EAniStateType.Collect:
                    mSEH.NotifyEatAni(true);
                    break;
                case EAniStateType.Roar:
                    mSEH.NotifyTrampleAni(true);
                    break;
                case EAniStateType.Tail:
                    mSEH.NotifyTailAni(true);
                    break;
                case EAniStateType.Violent:
                    mSEH.NotifyAngryAni(true);
                    break;
            }
        }
    }

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        base.OnStateExit(animator, stateInfo, layerIndex);
        int ani = (int)pEAniJudgeType;

        if ((ani & (1 << (int)EAniJudgeType.Exit)) == (1 << (int)EAniJudgeType.Exit))
        {
            if (mSEH == null)
            {
                return;
            }

            switch (pEAniStateType)
            {
                case EAniStateType.Atk:
                    mSEH.NotifyAktAni(false);
                    break;
                case EAniStateType.Collect:
                    mSEH.NotifyEatAni(false);
                    // Ending a collect clears the eat flag first, then sends the direction
                    // notification.
                    mSEH.NotifyDirectionAni();
                    break;
                case EAniStateType.Roar:
                    mSEH.NotifyTrampleAni(false);
                    break;
                case EAniStateType.Tail:
                    mSEH.NotifyTailAni(false);
                    break;
                case EAniStateType.Violent:
                    mSEH.NotifyAngryAni(false);
                    break;
                // Movement states act only on exit, where they hide the foot effects. AtkDone and
                // None are ignored on exit.
                case EAniStateType.Quickly:
                case EAniStateType.Walk:
                case EAniStateType.Retreat:
                    //隐藏特效
                    mSEH.NotifyHideAllFootEft();
                    break;
            }
        }
    }
}
