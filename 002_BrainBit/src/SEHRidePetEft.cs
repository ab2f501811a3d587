/*
 * Spawns pooled effects through SEHEffectLogic and parents each one at this object's origin. The
 * run smoke and the left and right water splashes are spawned once on first use, then kept and
 * switched on and off. Roar and tail effects are spawned on every call and handed back to the pool
 * after 1.5 seconds by a coroutine. Showing the run smoke hides both splashes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SEHRidePetEft : MonoBehaviour {
    private Transform mTrans;
    private GameObject mObjRunEft;
    private GameObject mObjLWaterEft;
    private GameObject mObjRWaterEft;

    private void Awake() {
        mTrans = transform;
    }

    /// <summary>
    /// If spawning returns null, go keeps its old value, so callers check it afterwards.
    /// </summary>
    private void CommonGetEft(ref GameObject go, string def) {
        Transform trans = SingletonNoMono<SEHEffectLogic>.Instance.SpawnEffect (def);
        if (trans != null) {
            go = trans.gameObject;
            go.transform.SetParent (mTrans);
            go.transform.localPosition = Vector3.zero;
            go.transform.localRotation = Quaternion.identity;
            go.transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// The caller's reference is cleared after the despawn, so the next use spawns a fresh effect.
    /// </summary>
    private void CommonRecycleEft(ref GameObject go) {
        if (go != null) {
            SingletonNoMono<SEHEffectLogic>.Instance.DespawnEffet (go.transform);
            go = null;
        }
    }

    private void CommonRecycleEft(Transform trans) {
        if (trans != null)
            SingletonNoMono<SEHEffectLogic>.Instance.DespawnEffet (trans);
    }

    public void ActvieRunEft(bool visible) {
        if (mObjRunEft == null) {
            CommonGetEft (ref mObjRunEft, "ES_dragon_run_smoke");
            if (mObjRunEft == null)
                return;
        }
        mObjRunEft.SetActive (visible);
        if (visible) {
            ActiveRWaterEft (false, Vector3.zero);
            ActiveLWaterEft (false, Vector3.zero);
        }
    }

    public void ActvieWaterEft(bool isLeft, bool visible, Vector3 pos) {
        // Only one side's splash is ever requested at a time; the opposite side is always turned
        // off.
        if (isLeft) {
            ActiveLWaterEft (visible, pos);
            ActiveRWaterEft (false, pos);
        } else {
            ActiveLWaterEft (false, pos);
            ActiveRWaterEft (visible, pos);
        }
    }

    private void ActiveLWaterEft(bool visible, Vector3 pos) {
        if (mObjLWaterEft == null) {
            CommonGetEft (ref mObjLWaterEft, "RideWater");
            if (mObjLWaterEft == null)
                return;
        }
        if (visible) {
            // Deactivating and then reactivating makes the object go through enabling again, so a
            // splash that is already showing restarts.
            mObjLWaterEft.SetActive (false);
            mObjLWaterEft.SetActive (true);
            // The position is local to this object because the effect was parented here.
            mObjLWaterEft.transform.localPosition = pos;
        } else {
            mObjLWaterEft.SetActive (false);
        }
    }

    private void ActiveRWaterEft(bool visible, Vector3 pos) {
        if (mObjRWaterEft == null) {
            CommonGetEft (ref mObjRWaterEft, "RideWater");
            if (mObjRWaterEft == null)
                return;
        }
        if (visible) {
            mObjRWaterEft.SetActive (false);
            mObjRWaterEft.SetActive (true);
            mObjRWaterEft.transform.localPosition = pos;
        } else {
            mObjRWaterEft.SetActive (false);
        }
    }

    private void HideEft(Transform trans, float hideTime) {
        StartCoroutine (DealyHideEft (trans, hideTime));
    }

    private IEnumerator DealyHideEft(Transform trans, float hideTime) {
        yield return new WaitForSeconds (hideTime);
        // Unity's overloaded equality reports a destroyed object as null, so this check skips an
        // effect that was destroyed during the wait.
        if (trans != null)
            CommonRecycleEft (trans);
    }

    public void ActiveRoarEft() {
        GameObject go = null;
        CommonGetEft (ref go, "ES_ground_attack");
        if (go != null)
            HideEft (go.transform, 1.5f);
    }

    public void ActiveTailEft() {
        GameObject go = null;
        CommonGetEft (ref go, "ES_tail");
        if (go != null)
            HideEft (go.transform, 1.5f);
    }
}
