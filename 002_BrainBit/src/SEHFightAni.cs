/*
 * Forwards the attack, arrow and foot calls from this object to the fight logic and the player.
 * Attack and arrow calls do nothing while SEHFightLogic has no instance. Foot calls turn the foot
 * position into the player's local space, drop its height, and pass it to NotifyFootEft.
 */
using UnityEngine;
using RewrieteInspector;

/// <summary>
/// 角色战斗动画
/// </summary>
public class SEHFightAni : MonoBehaviour 
{
    [Rename("左脚部")]
    public Transform pTransLFoot;
    [Rename("右脚部")]
    public Transform pTransRFoot;

    private Transform mTrans;
    private UserCtl mSEH;

	public SEHFightAni() {}


	// Use this for initialization
	void Awake () 
    {
        mTrans = transform;
        // The player controller must sit on this object's grandparent.
        mSEH = mTrans.parent.parent.GetComponent<UserCtl>();
	}

    /// <summary>
    /// Returns true, which blocks the call, while no SEHFightLogic has run Awake.
    /// </summary>
    private bool LockStatue()
    {
        if (SEHFightLogic.Instance == null)
        {
            return true;
        }
        return false;
    }

    // 激活抓攻击碰撞盒
    public void ActiveAtk1()
    {
        if (LockStatue())
        {
            return;
        }

        SEHFightLogic.Instance.ActiveFightAkt1();
    }

    // 激活抓攻击碰撞盒
    public void ActiveAtk2()
    {
        if (LockStatue())
        {
            return;
        }

        SEHFightLogic.Instance.ActiveFightAkt2();
    }

    // 激活抓攻击碰撞盒
    public void ActiveAtk3()
    {
        if (LockStatue())
        {
            return;
        }

        SEHFightLogic.Instance.ActiveFightAkt3();
    }

    // 激活发射
    public void ActiveArrow()
    {
        if (LockStatue())
        {
            return;
        }

        // The first arrow call passes true and the second passes false. Both need a player in
        // SEHComponent.
        SingletonNoMono<SEHComponent>.Instance.pPlayer.NotifyArrow(true);
    }

    // 激活发射
    public void ActiveArrow2()
    {
        if (LockStatue())
        {
            return;
        }

        SingletonNoMono<SEHComponent>.Instance.pPlayer.NotifyArrow(false);
    }

    // 激活左脚
    public void ActiveLFoot()
    {
        // Local space makes the point relative to the player, and zeroing y puts the effect at its
        // base; for example, a foot at local (0.3, 0.8, 0.1) becomes (0.3, 0, 0.1).
        Vector3 pos = mSEH.transform.InverseTransformPoint(pTransLFoot.position);
        pos.y = 0f;
        mSEH.NotifyFootEft(true, true, pos);
    }

    // 激活右脚
    public void ActiveRFoot()
    {
        Vector3 pos = mSEH.transform.InverseTransformPoint(pTransRFoot.position);
        pos.y = 0f;
        mSEH.NotifyFootEft(false, true, pos);
    }
}
