/*
 * Finds a ride pet's receiver and its front and eat trigger objects under a given root, then
 * toggles them. InitInfo must get a non-null root before NotifyReset or ActiveFrontTrigger is
 * called.
 */
using UnityEngine;

public class SEHRidePetCol : MonoBehaviour {
    private Transform mTransRoot;
    private Transform mTransRec;
    private GameObject mObjFront;
    private GameObject mObjEat;

    public void InitInfo(Transform colRoot) {
        mTransRoot = colRoot;
        if (mTransRoot == null)
            return;
        mTransRec = mTransRoot.Find ("RideRecevier");
        mObjFront = mTransRoot.Find ("RideFrontTrigger").gameObject;
        mObjEat = mTransRoot.Find ("RideEatTrigger").gameObject;
    }

    public void NotifyReset() {
        ActiveFrontTrigger (false);
        mObjEat.SetActive (true);
    }

    public void ActiveFrontTrigger(bool isActive) {
        mObjFront.SetActive (isActive);
    }

    public Transform GetTransRec() {
        if (mTransRec != null)
            return mTransRec;
        // If no receiver child was found, this object's own transform is returned instead.
        return transform;
    }
}
