/*
 * Holds a dragon's collision parts, the "Recevier" and "EatTrigger" children of a root passed to
 * InitInfo, and turns the eat trigger on or off.
 */
using UnityEngine;
public class SEHDragonCol : MonoBehaviour
{
    private Transform mTransRoot;
    private Transform mTransRec;

    private GameObject mObjEat;
    public void InitInfo(Transform colRoot)
    {
        mTransRoot = colRoot;
        if (mTransRoot == null)
        {
            return;
        }
        mTransRec = mTransRoot.Find("Recevier");
        mObjEat = mTransRoot.Find("EatTrigger").gameObject;
    }
    public void NotifyReset()
    {

    }
    public Transform GetTransRec()
    {
        if (mTransRec == null)
        {
            // Without a receiver, for example after a null root, the dragon's own transform is
            // returned instead.
            return transform;
        }
        return mTransRec;
    }
    public void ActiveEatTrigger(bool isActive)
    {
        mObjEat.SetActive(isActive);
    }
}
