/*
 * Applies hit effects when an enabled hit box touches a monster's collider named Recevier on
 * SEH_HIT_TRIGGER. The monster is taken from that collider's grandparent, and the handling is
 * chosen by whether the box belongs to the role or to the ride. Basic attacks deal the configured
 * hit value plus the base attack, and trample stuns. Tail applies its own value through Die.
 */
using UnityEngine;
using System.Collections.Generic;
using RewrieteInspector;

/// <summary>
/// 战斗碰撞盒
/// </summary>
public class SEHFightTrigger : MonoBehaviour 
{
    public enum EBelongType { Role, Ride }
    public enum EColType { None, Atk1, Atk2, Atk3, Skill3, Skill4, Trample, Tail }

    // 攻击归属
    [Rename("攻击归属")]
    public EBelongType pEBelongType;
    // 碰撞盒类型
    [Rename("碰撞盒类型")]
    public EColType pEColType;

    private SEHMonBase mSEHMon;
    /// <summary>
    /// Objects already damaged since this box was last enabled; OnEnable empties it each time the
    /// box is shown.
    /// </summary>
    private List<GameObject> mListObj = new List<GameObject>();

	public SEHFightTrigger() {}


    void OnEnable()
    {
        mListObj.Clear();
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.layer == (int)EPhysicsLayer.SEH_HIT_TRIGGER &&
            other.gameObject.name.Equals("Recevier"))
        {
            // Overwritten on every qualifying entry, so the branches below act on the monster just
            // touched.
            mSEHMon = other.transform.parent.parent.GetComponent<SEHMonBase>();
            if (mSEHMon == null)
            {
                return;
            }

            switch (pEBelongType)
            {
                case EBelongType.Role:
                    RoleCol(other);
                    break;
                case EBelongType.Ride:
                    RideCol(other);
                    break;
            }
        }
    }

    private void RoleCol(Collider other)
    {
        // Only the three basic attacks do anything for the role; the other types fall through.
        switch (pEColType)
        {
            case EColType.Atk1:
            case EColType.Atk2:
            case EColType.Atk3:
                IsAtkRangeStaute(other.gameObject, SingletonNoMono<SEHDataLibLogic>.Instance.GetRoleAtkHitVal() +
                    SingletonNoMono<SEHDataLibLogic>.Instance.GetRoleBaseAtkVal());
                break;
        }
    }

    private void RideCol(Collider other)
    {
        switch (pEColType)
        {
            case EColType.Atk1:
            case EColType.Atk2:
            case EColType.Atk3:
                IsAtkRangeStaute(other.gameObject, SingletonNoMono<SEHDataLibLogic>.Instance.GetRideAtkHitVal() +
                    SingletonNoMono<SEHDataLibLogic>.Instance.GetRideBaseAtkVal());
                break;
            case EColType.Trample:
                mSEHMon.NotifyDizzy(SingletonNoMono<SEHDataLibLogic>.Instance.GetRideRoarEft());
                break;
            case EColType.Tail:
                mSEHMon.Die(SingletonNoMono<SEHDataLibLogic>.Instance.GetTailHitVal());
                break;
        }
    }

    private void IsAtkRangeStaute(GameObject go, int damageVal)
    {
        bool isAng = SingletonNoMono<SEHComponent>.Instance.pPlayer.IsAngryStatue();
        if (!isAng)
        {
            // Outside angry status, only the first object touched per activation takes damage;
            // later ones return here.
            if (mListObj.Count == 0)
            {
                mListObj.Add(go);
            }
            else
            {
                return;
            }
            
        }

        // In angry status no object is recorded, so every contact deals damage plus the violent
        // bonus. For example, 10 hit plus 5 base plus 8 bonus gives 23.
        if (isAng)
        {
            damageVal += SingletonNoMono<SEHDataLibLogic>.Instance.GetViolentHitVal();
        }

        mSEHMon.Die(damageVal);
    }
}
