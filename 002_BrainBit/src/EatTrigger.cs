/*
 * Watches for food triggers and keeps a one-entry record of the monster being eaten. It shows the
 * food UI through SEHFoodLogic while in contact and hides it and clears the record on exit or on a
 * FoodDone event. It registers as a food listener while enabled.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 吃东西的碰撞盒
/// </summary>
public class EatTrigger : MonoBehaviour, SEHFoodLogic.IFoodInfoSend
{
    /// <summary>
    /// Holds at most one entry: the SEHMonBase found on the first food trigger after a clear.
    /// </summary>
    private List<SEHMonBase> mList = new List<SEHMonBase>();

    public EatTrigger() { }


    void OnEnable()
    {
        NotifyClearInfo();
        SingletonNoMono<SEHFoodLogic>.Instance.RegisterNotify(this);
    }

    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.layer == (int)EPhysicsLayer.MON_ITEM_TRIGGER)
        {
            if (other.name.Equals("FoodTrigger"))
            {
                if (mList.Count == 0)
                {
                    // The monster component must be on the food trigger's grandparent.
                    SEHMonBase monBase = other.transform.parent.parent.GetComponent<SEHMonBase>();
                    mList.Add(monBase);

                    SingletonNoMono<SEHFoodLogic>.Instance.ActiveFoodUI(mList[0], true);
                }
                else
                {
                    // Later stays, including those from another food trigger, keep showing the
                    // first recorded monster.
                    SingletonNoMono<SEHFoodLogic>.Instance.ActiveFoodUI(mList[0], true);
                }
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.layer == (int)EPhysicsLayer.MON_ITEM_TRIGGER)
        {
            if (other.name.Equals("FoodTrigger"))
            {
                SingletonNoMono<SEHFoodLogic>.Instance.ActiveFoodUI(null, false);
                NotifyClearInfo();
            }
        }
    }

    private void NotifyClearInfo()
    {
        mList.Clear();
    }

    void OnDisable()
    {
        SingletonNoMono<SEHFoodLogic>.Instance.UnregisterNotify(this);
    }

    public void IFoodInfo(SEHMonBase monBase, bool isActive)
    {

    }

    public void IFoodEvent(SEHFoodLogic.EFoodEvent foodEvent)
    {
        switch (foodEvent)
        {
            case SEHFoodLogic.EFoodEvent.FoodDone:
                NotifyClearInfo();
                // This runs during SEHFoodLogic's broadcast, so ActiveFoodUI nests another
                // notification pass inside it.
                SingletonNoMono<SEHFoodLogic>.Instance.ActiveFoodUI(null, false);
                break;
        }
    }
}
