/*
 * Singleton registry that broadcasts food UI info and food events to IFoodInfoSend listeners.
 * Removals requested during a broadcast are queued and applied when the outermost pass ends.
 * ActiveCollectDone lets the player eat, tells the monster, and then broadcasts FoodDone so
 * listeners can clear their state.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 最终角色食物相关通知事件
/// </summary>
public class SEHFoodLogic : SingletonNoMono<SEHFoodLogic> 
{
    public interface IFoodInfoSend
    {
        void IFoodInfo(SEHMonBase monBase, bool isActive);
        void IFoodEvent(EFoodEvent foodEvent);
    }

    public enum EFoodEvent { None, FoodDone }


    /// <summary>
    /// Above zero while listeners are being called (a nested pass counts again); removals requested
    /// then are deferred.
    /// </summary>
    private int mLockDepth;
    private List<IFoodInfoSend> mNotifyListData = new List<IFoodInfoSend>();
    private List<IFoodInfoSend> mPendingListData = new List<IFoodInfoSend>();

    public SEHFoodLogic() { }

    public void RegisterNotify(IFoodInfoSend notify)
    {
        // Adding happens at once, even mid-broadcast. Registering a listener that is waiting for
        // deferred removal does not cancel that removal.
        if (!mNotifyListData.Contains(notify))
        {
            mNotifyListData.Add(notify);
        }
    }

    public void UnregisterNotify(IFoodInfoSend notify)
    {
        if (mLockDepth == 0)
        {
            if (mNotifyListData.Contains(notify))
            {
                mNotifyListData.Remove(notify);
            }
        }
        else
        {
            if (!mPendingListData.Contains(notify))
            {
                mPendingListData.Add(notify);
            }
        }
    }

    public void ActiveFoodUI(SEHMonBase monBase, bool isActive)
    {
        NotifyPlayerInfoUpdate(monBase, isActive);
    }

    public void ActiveFoodEvent(EFoodEvent foodEvent)
    {
        NotifyFoodEventUpdate(foodEvent);
    }

    private void NotifyPlayerInfoUpdate(SEHMonBase monBase, bool isActive)
    {
        BeginNotifyData();

        // The count is taken before the loop, so listeners added during this pass are first called
        // on the next one. Null entries are skipped.
        for (int i = 0, c = mNotifyListData.Count; i < c; ++i)
        {
            if (mNotifyListData[i] != null)
            {
                mNotifyListData[i].IFoodInfo(monBase, isActive);
            }
        }

        EndNotifyData();
    }

    private void NotifyFoodEventUpdate(EFoodEvent foodEvent)
    {
        BeginNotifyData();

        for (int i = 0, c = mNotifyListData.Count; i < c; ++i)
        {
            if (mNotifyListData[i] != null)
            {
                mNotifyListData[i].IFoodEvent(foodEvent);
            }
        }

        EndNotifyData();
    }

    void BeginNotifyData()
    {
        ++mLockDepth;
    }

    /// <summary>
    /// When the outermost pass ends, applies the removals requested during notification, then unlocks.
    /// </summary>
    void EndNotifyData()
    {
        // A nested pass, such as EatTrigger calling ActiveFoodUI while it handles FoodDone, takes
        // the depth from 2 to 1 and returns here. Only the outer pass reaches 0 and applies the
        // queued removals.
        if (--mLockDepth > 0)
        {
            return;
        }
        if (mPendingListData.Count > 0)
        {
            for (int i = 0; i < mPendingListData.Count; ++i)
            {
                if (mNotifyListData.Contains(mPendingListData[i]))
                {
                    mNotifyListData.Remove(mPendingListData[i]);
                }
            }
            mPendingListData.Clear();
        }
    }

    // 激活收集表现形式 完成
    public void ActiveCollectDone(SEHMonBase monBase)
    {
        // The player eats first and the monster is told next. FoodDone is broadcast last, so
        // listeners clear their UI after both are done.
        SingletonNoMono<SEHComponent>.Instance.pPlayer.NotifyEat();

        if (monBase != null)
        {
            monBase.NotifyFoodDone();
        }

        ActiveFoodEvent(EFoodEvent.FoodDone);
    }
}
