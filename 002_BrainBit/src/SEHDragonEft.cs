/*
 * Shows a dragon's effects, all taken from the SEHEffectLogic pool and attached to this transform
 * with local position, rotation and scale reset. The left and right run and water effects are
 * fetched once, kept in fields and toggled; each public call shows at most one of these four and
 * hides the other three. Born, level-up and arrow effects are fetched fresh on each call and
 * handed back to the pool by a coroutine after a fixed delay. Awake must run first, because
 * spawning parents each effect to the cached transform.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SEHDragonEft : MonoBehaviour
{
    private Transform mTrans;
    private GameObject mObjLRunEft;
    private GameObject mObjRRunEft;

    private GameObject mObjLWaterEft;
    private GameObject mObjRWaterEft;
    #region MonoBehaviour
    private void Awake()
    {
        mTrans = transform;
    }
    #endregion
    #region 核心接口
    private void CommonGetEft(ref GameObject go, string def)
    {
        // When the pool returns null, the ref stays as it was, and callers test it to bail out.
        Transform trans = SingletonNoMono<SEHEffectLogic>.Instance.SpawnEffect(def);
        if (trans != null)
        {
            go = trans.gameObject;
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
            // Clearing the field lets the lazy fetch in ActiveLRunEft and its siblings spawn a new
            // effect later.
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
    public void ActvieRunEft(bool isLeft, bool visible, Vector3 pos)
    {
        if (isLeft)
        {
            ActiveLRunEft(visible, pos);
            ActiveRRunEft(false, pos);
        }
        else
        {
            ActiveLRunEft(false, pos);
            ActiveRRunEft(visible, pos);
        }
        // Both water effects are hidden so that a run effect never shows beside them.
        ActiveRWaterEft(false, pos);
        ActiveLWaterEft(false, pos);
    }
    private void ActiveLRunEft(bool visible, Vector3 pos)
    {
        if (mObjLRunEft == null)
        {
            // Both sides use the same "RoleRun" effect, each with its own instance.
            CommonGetEft(ref mObjLRunEft, "RoleRun");
            if (mObjLRunEft == null)
            {
                return;
            }
        }
        if (visible)
        {
            // Turning the object off and then on re-enables it on every visible call, so it
            // restarts rather than staying as it was; it then moves to pos in this transform's
            // space.
            mObjLRunEft.SetActive(false);
            mObjLRunEft.SetActive(true);
            mObjLRunEft.transform.localPosition = pos;
        }
        else
        {
            mObjLRunEft.SetActive(false);
        }
    }
    private void ActiveRRunEft(bool visible, Vector3 pos)
    {
        if (mObjRRunEft == null)
        {
            CommonGetEft(ref mObjRRunEft, "RoleRun");
            if (mObjRRunEft == null)
            {
                return;
            }
        }
        if (visible)
        {
            mObjRRunEft.SetActive(false);
            mObjRRunEft.SetActive(true);
            mObjRRunEft.transform.localPosition = pos;
        }
        else
        {
            mObjRRunEft.SetActive(false);
        }
    }
    public void ActvieWaterEft(bool isLeft, bool visible, Vector3 pos)
    {
        if (isLeft)
        {
            ActiveLWaterEft(visible, pos);
            ActiveRWaterEft(false, pos);
        }
        else
        {
            ActiveLWaterEft(false, pos);
            ActiveRWaterEft(visible, pos);
        }
        ActiveRRunEft(false, pos);
        ActiveLRunEft(false, pos);
    }
    private void ActiveLWaterEft(bool visible, Vector3 pos)
    {
        if (mObjLWaterEft == null)
        {
            CommonGetEft(ref mObjLWaterEft, "RoleWater");
            if (mObjLWaterEft == null)
            {
                return;
            }
        }
        if (visible)
        {
            mObjLWaterEft.SetActive(false);
            mObjLWaterEft.SetActive(true);
            mObjLWaterEft.transform.localPosition = pos;
        }
        else
        {
            mObjLWaterEft.SetActive(false);
        }
    }
    private void ActiveRWaterEft(bool visible, Vector3 pos)
    {
        if (mObjRWaterEft == null)
        {
            CommonGetEft(ref mObjRWaterEft, "RoleWater");
            if (mObjRWaterEft == null)
            {
                return;
            }
        }
        if (visible)
        {
            mObjRWaterEft.SetActive(false);
            mObjRWaterEft.SetActive(true);
            mObjRWaterEft.transform.localPosition = pos;
        }
        else
        {
            mObjRWaterEft.SetActive(false);
        }
    }
    private void HideEft(Transform trans, float hideTime)
    {
        StartCoroutine(DealyHideEft(trans, hideTime));
    }
    private IEnumerator DealyHideEft(Transform trans, float hideTime)
    {
        // The coroutine runs on this component, so it stops without recycling the effect if this
        // object is deactivated or destroyed before the delay ends.
        yield return new WaitForSeconds(hideTime);
        if (trans != null)
        {
            CommonRecycleEft(trans);
        }
    }
    public void ActiveBornEft()
    {
        GameObject objBornEft = null;
        CommonGetEft(ref objBornEft, "Reborn");
        if (objBornEft != null)
        {
            // Half a second after spawning, the effect goes back to the pool.
            HideEft(objBornEft.transform, 0.5f);
        }
    }
    public void ActiveLvlUpEft()
    {
        GameObject objLvlUpEft = null;
        CommonGetEft(ref objLvlUpEft, "LvlUp");
        if (objLvlUpEft != null)
        {
            HideEft(objLvlUpEft.transform, 0.5f);
        }
    }
    public void ActiveArrowEft(Vector3 pos, Quaternion rotation)
    {
        GameObject objLvlUpEft = null;
        CommonGetEft(ref objLvlUpEft, "ES_archery");
        if (objLvlUpEft != null)
        {
            // The world position and rotation set here override the local reset from CommonGetEft;
            // the effect stays parented to the dragon.
            objLvlUpEft.transform.position = pos;
            objLvlUpEft.transform.rotation = rotation;
            HideEft(objLvlUpEft.transform, 1.0f);
        }
    }
    #endregion
}
