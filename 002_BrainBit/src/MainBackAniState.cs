/*
 * A StateMachineBehaviour for the background animator that acts each time one of its states is
 * entered, according to the type chosen in the inspector. Action3 tells the RCMainBackAni
 * singleton to display red. End1 and End2 set that singleton's status to Hide1 and Hide2. Hide
 * deactivates the animator's parent object, and Action1 and Action2 do nothing. The parent
 * transform is cached on the first entry for the effect lookup below.
 */
using System;
using UnityEngine;
using RewrieteInspector;

public class MainBackAniState : StateMachineBehaviour
{
    [Rename("动作1特效名")]
    public string pEftName1;
    [Rename("动作2特效名")]
    public string pEftName2;
    [Rename("动作3特效名")]
    public string pEftName3;
    [Rename("背景动作类型")]
    public EBackAniType pEBackAniType;

    public enum EBackAniType
    {
        Action1,
        Action2,
        Action3,
        End1,
        End2,
        Hide
    }

    private Transform mTrans;

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        base.OnStateEnter(animator, stateInfo, layerIndex);
        if (mTrans == null)
        {
            mTrans = animator.transform.parent;
        }
        switch (pEBackAniType)
        {
            case EBackAniType.Action1:
                break;
            case EBackAniType.Action2:
                break;
            case EBackAniType.Action3:
                MonoSingleton<RCMainBackAni>.Instance.NotifyDisplayRed();
                break;
            case EBackAniType.End1:
                MonoSingleton<RCMainBackAni>.Instance.SetStatue(RCMainBackAni.EBackAniType.Hide1);
                break;
            case EBackAniType.End2:
                MonoSingleton<RCMainBackAni>.Instance.SetStatue(RCMainBackAni.EBackAniType.Hide2);
                break;
            case EBackAniType.Hide:
                animator.transform.parent.gameObject.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// This needs mTrans, so it works only after OnStateEnter has run once. Under the parent's
    /// "Effect" child it activates every child whose name equals name exactly and deactivates all
    /// the others.
    /// </summary>
    private void ActiveSpecificEft(string name)
    {
        Transform eftParentTrans = mTrans.Find("Effect");
        for (int i = 0, max = eftParentTrans.childCount; i < max; i++)
        {
            if (eftParentTrans.GetChild(i).name.Equals(name))
            {
                eftParentTrans.GetChild(i).gameObject.SetActive(true);
            }
            else
            {
                eftParentTrans.GetChild(i).gameObject.SetActive(false);
            }
        }
    }


}
