/*
 * Spawns a per-monster hit effect from SEHEffectLogic, parents it at the monster's origin with
 * identity rotation and unit scale, and despawns it half a second later. Effects still waiting on
 * that timer are tracked in mPendingEfts, so OnDisable can stop the timers and despawn all of them
 * at once, leaving none behind when the monster is hidden.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SEHMonEft : MonoBehaviour //Effect的管理
{
    private Transform mTrans;
    private int mId;
    private readonly List<Transform> mPendingEfts = new List<Transform>();

    private void Awake()
    {
        mTrans = transform;
    }

    public void InitInfo(int monId)
    {
        mId = monId;
    }

    #region 公共特效管控

    private void CommonGetEft(ref GameObject go, string def)
    {
        Transform tran = SingletonNoMono<SEHEffectLogic>.Instance.SpawnEffect(def.ToString());
        if (tran != null)
        {
            go = tran.gameObject;
            go.transform.SetParent(mTrans);
            go.transform.localPosition = Vector3.zero;
            go.transform.localRotation = Quaternion.identity;
            go.transform.localScale = Vector3.one;
        }
    }

    private void CommonRecycleEft(ref GameObject go)
    {
        if (go != null)
        {
            SingletonNoMono<SEHEffectLogic>.Instance.DespawnEffet(go.transform);
            go = null;
        }
    }

    private void CommonRecycleEft(Transform trans)
    {
        if (trans != null)
        {
            SingletonNoMono<SEHEffectLogic>.Instance.DespawnEffet(trans);
        }
    }

    private void HideEft(Transform trans, float hideTime)
    {
        mPendingEfts.Add(trans);
        StartCoroutine(DealyHideEft(trans, hideTime));
    }

    private IEnumerator DealyHideEft(Transform trans, float hideTime)
    {
        yield return new WaitForSeconds(hideTime);

        // The entry is removed before despawning, so OnDisable never despawns an effect whose
        // timer already finished.
        mPendingEfts.Remove(trans);
        if (trans != null)
        {
            CommonRecycleEft(trans);
        }
    }

    #endregion

    public void ActiveHitEft()
    {
        GameObject go = null;
        // For monster id 7 the effect name is ES_hit7; if the pool returns null, nothing is shown
        // or scheduled.
        CommonGetEft(ref go, "ES_hit" + mId);
        if (go != null)
        {
            HideEft(go.transform, 0.5f);
        }
    }

    void OnDisable()
    {
        StopAllCoroutines();
        for (int i = 0; i < mPendingEfts.Count; i++)
        {
            CommonRecycleEft(mPendingEfts[i]);
        }
        mPendingEfts.Clear();
    }
}
