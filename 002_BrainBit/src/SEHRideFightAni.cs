/*
 * Receives animation events from the ride pet's model and forwards each one to the matching ride
 * attack on the SEHFightLogic singleton. It does nothing when that singleton is absent. Trample
 * and tail events also start a camera shake after the attack call.
 */
using UnityEngine;

/// <summary>
/// 骑宠攻击
/// </summary>
public class SEHRideFightAni : MonoBehaviour
{
    /// <summary>
    /// 左脚
    /// </summary>
    [RewrieteInspector.Rename("左脚部")]
    public Transform pTransLFoot;

    /// <summary>
    /// 右脚
    /// </summary>
    [RewrieteInspector.Rename("右脚部")]
    public Transform pTransRFoot;

    /// <summary>
    /// 当前transform
    /// </summary>
    private Transform mTrans;

    /// <summary>
    /// 脚本
    /// </summary>
    private SEHRidePet mSEH;

    private void Awake()
    {
        mTrans = this.transform;

        // Caches the SEHRidePet found on the grandparent once, so this object must sit two levels
        // below it.
        mSEH = mTrans.parent.parent.GetComponent<SEHRidePet>();
    }

    /// <summary>
    /// 是否需要锁定状态
    /// true 锁定
    /// </summary>
    /// <returns></returns>
    private bool LockStatue()
    {
        // With no fight logic instance the events are locked, so every handler below returns
        // before doing anything.
        if (SEHFightLogic.Instance == null)
        {
            return true;
        }

        return false;
    }

    #region 动画事件

    /// <summary>
    /// Animation events call these public methods by name, so renaming one breaks its event binding
    /// in the clips.
    /// </summary>
    public void ActiveAtk1()
    {
        if (LockStatue())
        {
            return;
        }

        SEHFightLogic.Instance.ActiveRideAtk1();
    }

    public void ActiveAtk2()
    {
        if (LockStatue())
        {
            return;
        }

        SEHFightLogic.Instance.ActiveRideAtk2();
    }

    public void ActiveAtk3()
    {
        if (LockStatue())
        {
            return;
        }

        SEHFightLogic.Instance.ActiveRideAtk3();
    }

    public void ActiveTrample()
    {
        if (LockStatue())
        {
            return;
        }

        SEHFightLogic.Instance.ActiveRideTrample();
        // The shake runs only once the lock check has passed, and trample and tail use the same
        // shake arguments.
        SEHCameraLogic.Instance.pShake.SetShake(0.5f, 0.03f, 1.0f);
    }

    public void ActiveTail()
    {
        if (LockStatue())
        {
            return;
        }

        SEHFightLogic.Instance.ActiveRideTail();
        SEHCameraLogic.Instance.pShake.SetShake(0.5f, 0.03f, 1.0f);
    }

    #endregion
}
