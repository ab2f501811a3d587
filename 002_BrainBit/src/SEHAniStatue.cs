/*
 * Passes Animator state changes to the UserCtl that owns the animated model. When a state is
 * entered or left, it calls the UserCtl notify method chosen by pEAniStateType; the paired flags
 * get true on enter and false on exit. OnStateEnter looks up the UserCtl and caches it in mSEH,
 * and OnStateExit reuses that cache, so exit handling depends on an enter having run first.
 */
using UnityEngine;
using RewrieteInspector;

public class SEHAniStatue : StateMachineBehaviour {

	public enum EAniJudgeType
    {
        Enter, 
        Exit
    }

    public enum EAniStateType
    {
        None,
        Atk,
        Roll,
        Skill3,
        Skill4,
        AtkDone,
        Collect,
        Change1,
        Change2,
        Down,
        Atk0,
        Run,
        Walk,
        Retreat
    }

    /// <summary>
    /// The code reads this field as a bit mask, not as a single enum value: bit 0 (value 1) turns
    /// on enter handling and bit 1 (value 2) turns on exit handling, so 3 turns on both.
    /// </summary>
    [EnumFlags("动画判断类型")]
    public EAniJudgeType pEAniJudgeType;
    [Rename("动画类型")]
    public EAniStateType pEAniStateType;

    UserCtl mSEH;

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        base.OnStateEnter(animator, stateInfo, layerIndex);
        // The UserCtl is expected on the grandparent of the Animator's transform; if it is not
        // there, the notify calls are skipped.
        mSEH = animator.transform.parent.parent.GetComponent<UserCtl>();
        int type = (int)pEAniJudgeType;

        if ((type & (1 << 0)) == (1 << 0))
        {
            if (mSEH == null)
            {
                return;
            }
            switch (pEAniStateType)
            {
                case SEHAniStatue.EAniStateType.Atk:
                    mSEH.NotifyAktAni(true);
                    break;
                case SEHAniStatue.EAniStateType.Roll:
                    mSEH.NotifyRollAni(true);
                    break;
                // AtkDone acts only on enter, while Skill3, Skill4 and Run, Walk and Retreat act
                // only on exit.
                case SEHAniStatue.EAniStateType.AtkDone:
                    mSEH.NotifyDirectionAni();
                    break;
                case SEHAniStatue.EAniStateType.Collect:
                    mSEH.NotifyEatAni(true);
                    break;
                case SEHAniStatue.EAniStateType.Change1:
                case SEHAniStatue.EAniStateType.Change2:
                    mSEH.NotiftyWeaponAni(true);
                    break;
                case SEHAniStatue.EAniStateType.Down:
                    mSEH.NotifyDownAni(true);
                    break;
                case SEHAniStatue.EAniStateType.Atk0:
                    mSEH.NotifyAkt0Ani(true);
                    break;
            }
        }
    }

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        base.OnStateExit(animator, stateInfo, layerIndex);
        int type = (int)pEAniJudgeType;

        if ((type & (1 << 1)) == (1 << 1))
        {
            if (mSEH == null)
            {
                return;
            }
            switch (pEAniStateType)
            {
                case SEHAniStatue.EAniStateType.Atk:
                    mSEH.NotifyAktAni(false);
                    break;
                case SEHAniStatue.EAniStateType.Roll:
                    mSEH.NotifyRollAni(false);
                    break;
                case SEHAniStatue.EAniStateType.Skill3:
                    mSEH.NotifySkill3Ani();
                    break;
                case SEHAniStatue.EAniStateType.Skill4:
                    mSEH.NotifySkill4Ani();
                    break;
                // Leaving Collect or either change state clears its flag and then also calls
                // NotifyDirectionAni.
                case SEHAniStatue.EAniStateType.Collect:
                    mSEH.NotifyEatAni(false);
                    mSEH.NotifyDirectionAni();
                    break;
                case SEHAniStatue.EAniStateType.Change1:
                case SEHAniStatue.EAniStateType.Change2:
                    mSEH.NotiftyWeaponAni(false);
                    mSEH.NotifyDirectionAni();
                    break;
                case SEHAniStatue.EAniStateType.Down:
                    mSEH.NotifyDownAni(false);
                    break;
                case SEHAniStatue.EAniStateType.Atk0:
                    mSEH.NotifyAkt0Ani(false);
                    break;
                // The three movement states share one exit action, NotifyHideAllFootEft.
                case SEHAniStatue.EAniStateType.Run:
                case SEHAniStatue.EAniStateType.Walk:
                case SEHAniStatue.EAniStateType.Retreat:
                    mSEH.NotifyHideAllFootEft();
                    break;
            }
        }
    }
}
