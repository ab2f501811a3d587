/*
 * Switches three trigger objects found under the monster's first child: the attack trigger, the
 * food trigger and the receiver. ResetCol restores the living layout, with only the receiver on,
 * which SEHMonBase applies on each show.
 */
using UnityEngine;

public class SEHMonCol : MonoBehaviour //ColLayer管理,碰撞层管理
{
    private Transform mTransRoot;
    private GameObject mObjRec;
    private GameObject mObjAtk;
    private GameObject mObjFood;

    private void Awake()
    {
        mTransRoot = transform.GetChild(0);
        mObjAtk = mTransRoot.Find("MonAtkTrigger").gameObject;
        mObjFood = mTransRoot.Find("FoodTrigger").gameObject;
        mObjRec = mTransRoot.Find("Recevier").gameObject;
    }

    public void ActiveAtk(bool isActive)
    {
        mObjAtk.SetActive(isActive);
    }

    public void ActiveFood(bool isActive)
    {
        mObjFood.SetActive(isActive);
    }

    public void ActiveRec(bool isActive)
    {
        mObjRec.SetActive(isActive);
    }

    public void ResetCol()
    {
        ActiveAtk(false);
        ActiveFood(false);
        ActiveRec(true);
    }
}
