/*
 * Lazily created manager that instantiates the player role, the ride models and the helper objects
 * inactive, turns them on in a fixed order at Start, and turns them off again on Release, keeping
 * the instances for reuse. The player reference is cleared on Release, so the next Start places
 * the role again. SwitchRide moves the chosen ride to where the active one stood.
 */
using UnityEngine;
using System.Collections.Generic;

public class SEHCharacterManager
{
    private static SEHCharacterManager mInstance = null;
    public static SEHCharacterManager Instance
    {
        get
        {
            // The instance is built on first access and then kept for the life of the program.
            if(mInstance == null)
            {
                mInstance = new SEHCharacterManager();
            }
            return mInstance;
        }
    }

	GameObject mObjRole = null;
    UserCtl mPlayer = null;
    string mRidePetName = null;
    /// <summary>
    /// Ride instances keyed by ride id; the key is matched against pRidePetName.
    /// </summary>
    Dictionary<string, GameObject> mDicObjRide = new Dictionary<string, GameObject>();
    /// <summary>
    /// Helper instances keyed by the name passed to CommonCreateSub, which the Init methods look
    /// up.
    /// </summary>
    Dictionary<string, GameObject> mDicObjSub = new Dictionary<string, GameObject>();
    /// <summary>
    /// This matches the name given to the role instance loaded from "Prefabs/Role/201".
    /// </summary>
    int mPlayerName = 201;

    GameObject mObjBornPoint = null;

    PJShadow mShadowManager = null;

    /// <summary>
    /// mPlayer对象
    /// </summary>
    public UserCtl pPlayer
    {
        get
        {
            return mPlayer;
        }
    }

    public int pPlayerName
    {
        get
        {
            return mPlayerName;
        }
    }
    /// <summary>
    /// 乘骑宠物名称
    /// </summary>
    public string pRidePetName
    {
        get
        {
            return mRidePetName;
        }
    }

    /// <summary>
    /// Call this before Start. Each instance is created inactive and keyed by name, so calling it
    /// again skips keys that are already loaded, unless a scene load has destroyed them since.
    /// </summary>
    public void AdvanceResLoad()
    {
        Object tmpO = null;
        
        tmpO = Resources.Load("Prefabs/Role/201");
        if (tmpO != null)
        {
            mObjRole = Object.Instantiate(tmpO) as GameObject;
            mObjRole.name = "201";
            mObjRole.SetActive(false);
        }

        //坐骑
        GameObject tmpObjRide = null;
        string[] arrRide = { "1101", "2101", "3101" };
        for (int i = 0, iMax = arrRide.Length; i < iMax; i++)
        {
            // The stored value also compares null once Unity has destroyed the object, and in that
            // case the instance is recreated.
            if (!mDicObjRide.ContainsKey(arrRide[i]) || mDicObjRide[arrRide[i]] == null)
            {
                tmpO = Resources.Load("Prefabs/Role/" + arrRide[i]);
                // A prefab that fails to load leaves its key absent, so the later TryGetValue
                // lookups skip it.
                if (tmpO != null)
                {
                    tmpObjRide = Object.Instantiate(tmpO) as GameObject;
                    tmpObjRide.name = arrRide[i];
                    tmpObjRide.SetActive(false);
                    mDicObjRide[arrRide[i]] = tmpObjRide;
                }
            }
        }

        CommonCreateSub("Prefabs/Role/SEHRolePoint", "SEHRolePoint");
        CommonCreateSub("Prefabs/CameraRoot/CameraRoot", "CameraRoot");
        CommonCreateSub("Prefabs/Role/SEHFightLogic", "SEHFightLogic");
        CommonCreateSub("Prefabs/Role/Input", "Input");
        CommonCreateSub("Prefabs/Mon/MonGatherLogic", "MonGatherLogic");
        CommonCreateSub("Prefabs/Role/SEHASLogic", "SEHASLogic");
        CommonCreateSub("Prefabs/Role/ConsumeLogic", "ConsumeLogic");
    }
    private void CommonCreateSub(string fullPath, string defName)
    {
        if (!mDicObjSub.ContainsKey(defName) || mDicObjSub[defName] == null)
        {
            Object tmpO = Resources.Load(fullPath);
            if (tmpO != null)
            {
                GameObject gObj = Object.Instantiate(tmpO) as GameObject;
                gObj.name = defName;
                gObj.SetActive(false);
                mDicObjSub[defName] = gObj;
            }
        }
    }
    /// <summary>
    /// 开始初始化
    /// </summary>
	public void Start()
	{
        // InitBornPoint must run before InitPlayer, because GetBornPos reads mObjBornPoint. The
        // point object is hidden, but its children's transforms still give positions.
        InitBornPoint();
        InitPlayer();
        InitCamera();
        InitFight();
        InitCtl();
        InitAtmosphere();
        InitConsume();        
	}

    public void InitBornPoint()
    {
        if (mDicObjSub.TryGetValue("SEHRolePoint", out mObjBornPoint))
        {
            mObjBornPoint.SetActive(false);
        }
    }

    private void InitPlayer()
    {
        mRidePetName = RCPlayerData.Instance.CurDLid.ToString();
        SingletonNoMono<SEHDataLibLogic>.Instance.NotifyInitDataLib();

        // The role is positioned only when no player is held. That happens on the first Start and
        // after Release, which clears mPlayer.
        if (mPlayer == null)
        {
            mObjRole.SetActive(true);
            mObjRole.transform.position = GetBornPos();
            
            mPlayer = mObjRole.GetComponent<UserCtl>();
        }
        GameObject gObjRide;
        // Only the ride whose key equals the current ride id is turned on. An id outside "1101",
        // "2101" and "3101" shows no ride.
        if (mDicObjRide.TryGetValue(mRidePetName, out gObjRide))
        {
            gObjRide.SetActive(true);
        }

        if (mShadowManager != null)
        {
            mShadowManager.ShowIt(mPlayer.transform);
        }
    }
    private void InitCamera()
    {
        GameObject gObj;
        if (mDicObjSub.TryGetValue("CameraRoot", out gObj))
        {
            gObj.SetActive(true);
        }
    }
    private void InitFight()
    {
        GameObject gObj;
        if (mDicObjSub.TryGetValue("SEHFightLogic", out gObj))
        {
            gObj.SetActive(true);
        }
        if (mDicObjSub.TryGetValue("MonGatherLogic", out gObj))
        {
            gObj.SetActive(true);
        }
    }
    private void InitCtl()
    {
        GameObject gObj;
        if (mDicObjSub.TryGetValue("Input", out gObj))
        {
            gObj.SetActive(true);
        }
    }
    private void InitAtmosphere()
    {
        GameObject gObj;
        if (mDicObjSub.TryGetValue("SEHASLogic", out gObj))
        {
            gObj.SetActive(true);
        }
    }

    private void InitConsume()
    {
        GameObject gObj;
        if (mDicObjSub.TryGetValue("ConsumeLogic", out gObj))
        {
            gObj.SetActive(true);
        }
    }

    /// <summary>
    /// 释放资源
    /// </summary>
	public void Release()
    {        
        SingletonNoMono<SEHEffectLogic>.Instance.NotifyRecycle();

        if (mShadowManager != null)
        {
            mShadowManager.HideIt();
        }

        // Clearing this makes the next InitPlayer pick a fresh born position.
        mPlayer = null;
        if (MonGatherLogic.Instance != null)
        {
            MonGatherLogic.Instance.NotifyRecycle();
        }

        if (mObjRole != null)
        {
            mObjRole.gameObject.SetActive(false);
        }
        
        // Instances are only deactivated, not destroyed, so AdvanceResLoad finds them still
        // present and does not load them again.
        foreach (KeyValuePair<string, GameObject> kv in mDicObjRide)
        {
            kv.Value.SetActive(false);
        }
        foreach (KeyValuePair<string, GameObject> kv in mDicObjSub)
        {
            kv.Value.SetActive(false);
        }
    }

    /// <summary>
    /// 切换乘骑
    /// </summary>
    /// <param name="rideName"></param>
    public void SwitchRide(string rideName)
    {
        // The role's transform is the fallback, used when no ride is currently active, for example
        // after Release.
        Vector3 pos = mObjRole.transform.position;
        Quaternion rot = mObjRole.transform.rotation;
        mRidePetName = rideName;
        SingletonNoMono<SEHDataLibLogic>.Instance.NotifyInitDataLib();

        foreach (KeyValuePair<string, GameObject> kv in mDicObjRide)
        {
            if (kv.Value.activeSelf)
            {
                // The first active ride found gives the pose, so the new ride appears where the
                // old one stood.
                pos = kv.Value.transform.position;
                rot = kv.Value.transform.rotation;
                break;
            }
        }

        foreach (KeyValuePair<string, GameObject> kv in mDicObjRide)
        {
            // If rideName is not a key, every ride ends up inactive. Example: 1101 is active at P,
            // and SwitchRide("2101") shows 2101 at P and hides 1101.
            if (kv.Key.Equals(rideName))
            {
                kv.Value.SetActive(true);
                kv.Value.transform.position = pos;
                kv.Value.transform.rotation = rot;
            }
            else
            {
                kv.Value.SetActive(false);
            }
        }
    }

    public void RebornRide()
    {
        // Reapplies the current ride. The ride keeps the active ride's pose, or takes the role's
        // pose if none is active.
        SwitchRide(mRidePetName);
    }

    public Vector3 GetBornPos()
    {
        if(mObjBornPoint != null && mObjBornPoint.transform.childCount > 0)
        {
            // The upper bound of the integer Range is exclusive, so with 3 children the index is
            // 0, 1 or 2.
            int index = UnityEngine.Random.Range(0, mObjBornPoint.transform.childCount);
            return mObjBornPoint.transform.GetChild(index).position;
        }
        // With no born point or no children, the role spawns at the world origin.
        return Vector3.zero;
    }
}
