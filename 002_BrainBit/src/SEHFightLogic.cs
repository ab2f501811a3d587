/*
 * Owns the hit-box children under Role and Ride and keeps them on the player's position and
 * rotation each physics step. Each show call enables a named child and starts a coroutine that
 * hides it after a fixed delay. The tail box is also moved to the ride pet's tail while active. A
 * separate list tracks up to three engaged monsters and answers whether another fight may start.
 * Reset and OnEnable clear the hit counter and hide every box.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 战斗逻辑
/// </summary>
public class SEHFightLogic : MonoBehaviour 
{
    private static object mLock = new object();
    private static SEHFightLogic mInstance;

    private Transform mTrans;
    private Transform mTransRole;
    private Transform mTransRide;

    private UserCtl mPlayer;

    private int mIsAtkFightHit;

    /// <summary>
    /// The tail hit box is remembered when shown, so FixedUpdate can move it with the ride pet's
    /// tail.
    /// </summary>
    private GameObject mObjTail;

    /// <summary>
    /// Cap on mListMaxMon; once three monsters are registered, further adds are ignored and
    /// IsCanFight returns false.
    /// </summary>
    private int mMaxFight = 3;
    private List<GameObject> mListMaxMon = new List<GameObject>();

	public SEHFightLogic() {}

    public static SEHFightLogic Instance
    {
        get
        {
            lock (mLock)
            {
                return mInstance;
            }
        }
    }

    public int pIsAtkFightHit
    {
        get
        {
            return mIsAtkFightHit;
        }
        set
        {
            mIsAtkFightHit = value;
        }
    }

	// Use this for initialization
	void Awake () 
    {
        // SEHFightAni's calls depend on this assignment, and are dropped until it has run.
        mInstance = this;
        mTrans = transform;
        mTransRole = mTrans.Find("Role");
        mTransRide = mTrans.Find("Ride");
    }
	
    void OnEnable()
    {
        mIsAtkFightHit = 0;
        // Hides every box so that none is left active from an earlier run, for example after
        // OnDisable stopped the coroutines that would have hidden it.
        ResetAllCol();
        mListMaxMon.Clear();
    }

    // 重置所有碰撞盒
    private void ResetAllCol()
    {
        for (int i = 0, max = mTransRole.childCount; i < max; i++)
        {
            mTransRole.GetChild(i).gameObject.SetActive(false);
        }

        for (int i = 0, max = mTransRide.childCount; i < max; i++)
        {
            mTransRide.GetChild(i).gameObject.SetActive(false);
        }
    }

    void FixedUpdate()
    {
        if (mPlayer == null)
        {
            // The first step that finds the player only caches it; following starts on the next
            // step.
            mPlayer = SingletonNoMono<SEHComponent>.Instance.pPlayer;
            return;
        }

        mTrans.position = mPlayer.transform.position;
        mTrans.rotation = mPlayer.transform.rotation;

        if (mObjTail != null && mObjTail.activeSelf)
        {
            // Needs the player to have a ride pet whenever the tail box is active.
            mObjTail.transform.position = mPlayer.pSEHRidePet.pTransTail.position;
        }
    }

    public void ActiveFightAkt1()
    {
        DisplayRoleCol("Atk1");
    }

    public void ActiveFightAkt2()
    {
        DisplayRoleCol("Atk2");
    }

    public void ActiveFightAkt3()
    {
        DisplayRoleCol("Atk3");
    }
    
    public void ActiveFightSkill3()
    {
        DisplayRoleCol("Skill3");
    }

    public void ActiveFightSkill3Move()
    {
        // Uses the player cached by FixedUpdate, so it must not be called before that lookup
        // succeeds.
        mPlayer.ActiveSprintMove(true);
    }

    public void ActiveFightSkill4()
    {
        DisplayRoleCol("Skill4");
    }

    // 展示角色碰撞盒
    private void DisplayRoleCol(string name)
    {
        switch (name)
        {
            case "Atk1":
            case "Atk2":
            case "Atk3":
                Transform target = mTransRole.Find(name);
                if (target != null)
                {
                    target.gameObject.SetActive(true);
                    // Basic attacks stay live for 0.1 s, Skill3 for 0.8 s and Skill4 for 0.5 s.
                    // Each call starts its own hide coroutine, so showing Atk1 at 0 and again at
                    // 0.05 hides it at 0.1 from the first call, not at 0.15.
                    HideRoleCol(name, 0.1f);
                }
                break;
            case "Skill3":
                target = mTransRole.Find(name);
                if (target != null)
                {
                    target.gameObject.SetActive(true);
                    HideRoleCol(name, 0.8f);
                }
                break;
            case "Skill4":
                target = mTransRole.Find(name);
                if (target != null)
                {
                    target.gameObject.SetActive(true);
                    HideRoleCol(name, 0.5f);
                }
                break;
        }
    }

    // 延时隐藏碰撞盒
    private void HideRoleCol(string name, float hideTime)
    {
        StartCoroutine(DealyHideObjCol(name, hideTime));
    }

    /// <summary>
    /// The box is looked up by name again after the wait, and a box that no longer exists is
    /// skipped.
    /// </summary>
    private IEnumerator DealyHideObjCol(string name, float hideTime)
    {
        yield return new WaitForSeconds(hideTime);

        Transform target = mTransRole.Find(name);
        if (target != null)
        {
            target.gameObject.SetActive(false);
        }
    }

    public void ActiveRideAtk1()
    {
        DisplayRideCol("Atk1");
    }

    public void ActiveRideAtk2()
    {
        DisplayRideCol("Atk2");
    }

    public void ActiveRideAtk3()
    {
        DisplayRideCol("Atk3");
    }

    public void ActiveRideTrample()
    {
        DisplayRideCol("Trample");
    }

    public void ActiveRideTail()
    {
        DisplayRideCol("Tail");
    }

    // 展示角色碰撞盒
    private void DisplayRideCol(string name)
    {
        switch (name)
        {
            case "Atk1":
            case "Atk2":
            case "Atk3":
                Transform target = mTransRide.Find(name);
                if (target != null)
                {
                    target.gameObject.SetActive(true);
                    HideRideCol(name, 0.1f);
                }
                break;
            case "Trample":
                target = mTransRide.Find(name);
                if (target != null)
                {
                    target.gameObject.SetActive(true);
                    // Trample stays live for 0.7 s and the tail for 1.0 s, both timed from their
                    // latest show.
                    HideRideCol(name, 0.7f);
                }
                break;
            case "Tail":
                target = mTransRide.Find(name);
                if (target != null)
                {
                    mObjTail = target.gameObject;
                    mObjTail.SetActive(true);
                    HideRideCol(name, 1.0f);
                }
                break;
        }
    }

    // 延时隐藏碰撞盒
    private void HideRideCol(string name, float hideTime)
    {
        StartCoroutine(DealyHideRideCol(name, hideTime));
    }

    private IEnumerator DealyHideRideCol(string name, float hideTime)
    {
        yield return new WaitForSeconds(hideTime);

        Transform target = mTransRide.Find(name);
        if (target != null)
        {
            target.gameObject.SetActive(false);
        }
    }

    // 重置
    public void Reset()
    {
        mIsAtkFightHit = 0;
        // Coroutines are stopped first so that no pending hide switches off a box that is shown
        // again after the reset.
        StopAllCoroutines();
        ResetAllCol();
    }

    public void NotifyAddFightMon(GameObject go)
    {
        if (mListMaxMon.Count >= mMaxFight)
        {
            return;
        }

        // Duplicates are not added, so the same monster counts once toward the cap.
        if (!mListMaxMon.Contains(go))
        {
            mListMaxMon.Add(go);
        }
    }

    public void NotifyRemoveFightMon(GameObject go)
    {
        if (mListMaxMon.Contains(go))
        {
            mListMaxMon.Remove(go);
        }
    }

    public bool IsCanFight()
    {
        bool canFight = true;

        if (mListMaxMon.Count >= mMaxFight)
        {
            canFight = false;
        }

        return canFight;
    }

    void OnDisable()
    {
        // Boxes left active here stay on until OnEnable's ResetAllCol hides them.
        CancelInvoke();
        StopAllCoroutines();
    }
}
