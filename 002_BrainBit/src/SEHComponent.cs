/*
 * Holds game-wide round state: observer lists for role and ride events, per-round kill counts, and
 * the name of the monster that killed the player. Listeners join through RegisterNotify or
 * RegisterRideNotify and get each NotifyRoleEvent or NotifyRideEvent in the order they registered.
 * If a listener unregisters while a notify is running, the removal goes to a pending list and is
 * applied when that notify ends, so the list being walked is not changed during the walk. It also
 * runs a coroutine that spawns and despawns each configured monster prefab once to preload it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SEHComponent : SingletonNoMono<SEHComponent>
{
    #region Interface

    public interface IUpdateRoleEvent
    {
        void UpdateRoleEvent(ERoleEvent roleEvent);
    }

    public interface IUpdateRideEvent
    {
        void UpdateRideEvent(ERideEvent rideEvent);
    }

    #endregion

    public enum ERoleEvent
    {
        Die,
        Reborn,
        UpLvl
    }

    public enum ERideEvent
    {
        None,
        Quickly,
        Roar,
        Tail,
        Violent,
        Idle,
        Walk,
        Atk1,
        Atk2,
        Atk3,
        Collect,
        Retreat
    }

    //Public
    public UserCtl pPlayer;
    public bool pIsStart;
    bool mIsLockRoleEvent;
    bool mIsLockRideEvent;
    string mDeadByMonName;
    LinkedList<IUpdateRoleEvent> mNotifyRoleEvent = new LinkedList<IUpdateRoleEvent>();
    LinkedList<IUpdateRoleEvent> mPendingRoleEvent = new LinkedList<IUpdateRoleEvent>();

    LinkedList<IUpdateRideEvent> mNotifyRideEvent = new LinkedList<IUpdateRideEvent>();
    LinkedList<IUpdateRideEvent> mPendingRideEvent = new LinkedList<IUpdateRideEvent>();
    Dictionary<string, int> mDicGameKill = new Dictionary<string, int>();
    Dictionary<int, int> mDicGameidKill = new Dictionary<int, int>();

    #region Public

    public Dictionary<string, int> pDicGameKill
    {
        get
        {
            return mDicGameKill;
        }
    }

    public Dictionary<int, int> pDicGameidKill
    {
        get
        {
            return mDicGameidKill;
        }
    }

    public string pDeadByMonName
    {
        get
        {
            return mDeadByMonName;
        }
        set
        {
            mDeadByMonName = value;
        }
    }

    #endregion

    /// <summary>
    /// Returns the T already on trans, or adds one; a null trans logs an error and returns null.
    /// </summary>
    public static T AddGetComponent<T>(Transform trans) where T : MonoBehaviour
    {
        T mono = null;
        if (trans == null)
        {
            Debug.LogError("Trans is Null");
            return null;
        }

        mono = trans.GetComponent(typeof(T)) as T;
        if (mono == null)
        {
            mono = trans.gameObject.AddComponent(typeof(T)) as T;
        }

        return mono;
    }

    public void RegisterNotify(IUpdateRoleEvent notify)
    {
        // Duplicate registrations are ignored, so a listener is called at most once per event.
        if (!mNotifyRoleEvent.Contains(notify))
        {
            mNotifyRoleEvent.AddLast(notify);
        }
    }

    public void UnregisterNotify(IUpdateRoleEvent notify)
    {
        if (!mIsLockRoleEvent)
        {
            if (mNotifyRoleEvent.Contains(notify))
            {
                mNotifyRoleEvent.Remove(notify);
            }
        }
        else
        {
            // During a notify, the listener is queued instead of removed, and it still gets the
            // current event if it comes later in the list. With listeners A, B and C, if A
            // unregisters B during the event, B is still called and is removed only when
            // EndNotifyEvent runs.
            if (!mPendingRoleEvent.Contains(notify))
            {
                mPendingRoleEvent.AddLast(notify);
            }
        }
    }

    public void NotifyRoleEvent(ERoleEvent type)
    {
        BeginNotifyEvent();
        LinkedListNode<IUpdateRoleEvent> node = null;
        // The count is read once, so a listener registered during the event is appended but is not
        // called until the next event.
        for (int i = 0, iMax = mNotifyRoleEvent.Count; i < iMax; ++i)
        {
            if (i == 0)
            {
                node = mNotifyRoleEvent.First;
            }
            else
            {
                node = node.Next;
            }
            node.Value.UpdateRoleEvent(type);
        }
        EndNotifyEvent();
    }

    void BeginNotifyEvent()
    {
        mIsLockRoleEvent = true;
    }

    void EndNotifyEvent()
    {
        // Removes every listener queued during the notify and clears the queue, then unlocks.
        if (mPendingRoleEvent.Count > 0)
        {
            LinkedListNode<IUpdateRoleEvent> node = null;
            for (int i = 0, iMax = mPendingRoleEvent.Count; i < iMax; ++i)
            {
                if (i == 0)
                {
                    node = mPendingRoleEvent.First;
                }
                else
                {
                    node = node.Next;
                }
                if (mNotifyRoleEvent.Contains(node.Value))
                {
                    mNotifyRoleEvent.Remove(node.Value);
                }
            }
            mPendingRoleEvent.Clear();
        }
        mIsLockRoleEvent = false;
    }

    public void RegisterRideNotify(IUpdateRideEvent notify)
    {
        if (!mNotifyRideEvent.Contains(notify))
        {
            mNotifyRideEvent.AddLast(notify);
        }
    }

    public void UnregisterRideNotify(IUpdateRideEvent notify)
    {
        if (!mIsLockRideEvent)
        {
            if (mNotifyRideEvent.Contains(notify))
            {
                mNotifyRideEvent.Remove(notify);
            }
        }
        else
        {
            // Uses the same deferral as the role list, controlled by mIsLockRideEvent.
            if (!mPendingRideEvent.Contains(notify))
            {
                mPendingRideEvent.AddLast(notify);
            }
        }
    }

    public void NotifyRideEvent(ERideEvent type)
    {
        BeginNotifyRideEvent();
        LinkedListNode<IUpdateRideEvent> node = null;
        for (int i = 0, iMax = mNotifyRideEvent.Count; i < iMax; ++i)
        {
            if (i == 0)
            {
                node = mNotifyRideEvent.First;
            }
            else
            {
                node = node.Next;
            }
            node.Value.UpdateRideEvent(type);
        }
        EndNotifyRideEvent();
    }

    void BeginNotifyRideEvent()
    {
        mIsLockRideEvent = true;
    }

    void EndNotifyRideEvent()
    {
        if (mPendingRideEvent.Count > 0)
        {
            LinkedListNode<IUpdateRideEvent> node = null;
            for (int i = 0, iMax = mPendingRideEvent.Count; i < iMax; ++i)
            {
                if (i == 0)
                {
                    node = mPendingRideEvent.First;
                }
                else
                {
                    node = node.Next;
                }
                if (mNotifyRideEvent.Contains(node.Value))
                {
                    mNotifyRideEvent.Remove(node.Value);
                }
            }
            mPendingRideEvent.Clear();
        }
        mIsLockRideEvent = false;
    }

    public void ResetGameRound()
    {
        mDicGameKill.Clear();
        mDicGameidKill.Clear();
        // The killer name is set to "UnDefine" until pDeadByMonName is assigned.
        mDeadByMonName = "UnDefine";
    }

    public void AddCurRoundKill(string monName)
    {
        // The first kill of a name inserts 1 and later kills add to it, so three kills of one name
        // leave 3.
        if (mDicGameKill.ContainsKey(monName))
        {
            mDicGameKill[monName]++;
        }
        else
        {
            mDicGameKill.Add(monName, 1);
        }
    }

    public void AddCuridRoundKill(int monName)
    {
        if(mDicGameidKill.ContainsKey(monName))
        {
            mDicGameidKill[monName]++;
        }
        else
        {
            mDicGameidKill.Add(monName, 1);
        }
    }

    public int GetTotalKillNum()
    {
        // Only the name-keyed counts are summed; mDicGameidKill is not included.
        int totalNum = 0;
        foreach(var kV in mDicGameKill)
        {
            totalNum += kV.Value;
        }

        return totalNum;
    }

    public void NotifyReset()
    {
        //Notify recycle of monster
        MonGatherLogic.Instance.NotifyRecycle();

        //Notify recycle of SEH
        SEHCharacterManager.Instance.Release();
    }

    #region Load Object

    public void PreLoadMonster()
    {
        // The coroutine runs on GameInterface.Instance.
        GameInterface.Instance.StartCoroutine(DealyLoadMon());
    }

    IEnumerator DealyLoadMon()
    {
        var wfs = new WaitForSeconds(0.1f);

        // Spawning starts only after the end of the current frame.
        yield return new WaitForEndOfFrame();

        // The config keys are copied into a list first. For key 1001, it spawns an instance named
        // "1001" from "Prefabs/Mon/1001" and hands it straight back through DespawnProp; a null
        // spawn is skipped.
        List<int> tempList = new List<int>(ConfigDataT<SEHDragonMonData>.dataMap.Keys);
        Transform trans = null;
        for (int i = 0, iMax = tempList.Count; i < iMax; ++i)
        {
            trans = GameSpawnManager.Instance.SpawnProp(tempList[i].ToString(), "Prefabs/Mon/" + tempList[i], 10);
            if (trans != null)
            {
                GameSpawnManager.Instance.DespawnProp(trans);
            }
        }
    }

    #endregion
}
