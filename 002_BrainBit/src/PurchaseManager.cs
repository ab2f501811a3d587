/*
 * Singleton that builds an in-app purchase table from payment config, records orders sent to the
 * platform through SystemCaller, and turns bill strings reported back into success or failure
 * callbacks for registered IPurchase listeners. An order adds a target entry marked ordered.
 * ProcessBill parses a result and queues it. Process_BillResult then drains the queue, requiring
 * the code to be known and still ordered before it reports success and clears the entry. During
 * callbacks the listener list is locked, so an unregister from inside a callback is deferred until
 * EndNotify.
 */
using UnityEngine;
using System.Collections.Generic;

public class PurchaseManager : SystemBase
{
    /// <summary>
    /// 是否锁定通知列表，当遍历通知列表的时候 不能修改列表
    /// </summary>
    private bool mLockNotify = false;
    private uint mPurchaseMoney = 0;
    private List<IPurchase> mNotifyList = new List<IPurchase>();
    private List<IPurchase> mPendingDelList = new List<IPurchase>();
    private Dictionary<string, IAPCodeUnit> mDictIAPCode = new Dictionary<string, IAPCodeUnit>();
    private List<IAPPair> mListIAPResult = new List<IAPPair>();
    private List<IAPOrderCode> mListTargetIAPCode = new List<IAPOrderCode>();
    private bool mCanTrade = true;
    //金币交易间隔
    private const float TRADE_BETWEEN_TIME = 15;
    private float mLastProcessBillTime = 0;

    public PurchaseManager()
    {
        // The table loads in the constructor, so both the local codes and the platform order list
        // are set up on first Instance access.
        LoadTable();
    }

    #region 实例相关
    private static object mLock = new object();
    private static PurchaseManager mInstance = null;
    public static PurchaseManager Instance
    {
        get
        {
            lock (mLock)
            {
                if (mInstance == null)
                {
                    mInstance = new PurchaseManager();
                }
                return mInstance;
            }
        }
    }
    #endregion
    #region 重载

    private UICommunicator mCommunicator;

    protected override void OnSystemInit()
    {
        base.OnSystemInit();
        // The communicator object survives scene loads and is destroyed only in OnSystemDestroy.
        GameObject obj = new GameObject("UICommunicator");
        mCommunicator = obj.AddComponent<UICommunicator>();
        Object.DontDestroyOnLoad(obj);
    }

    protected override void OnSystemDestroy()
    {
        base.OnSystemDestroy();
        if (null != this.mCommunicator)
        {
            Object.DestroyImmediate(mCommunicator.gameObject);
        }
        mCommunicator = null;
    }

    #endregion


    #region 通用处理接口
    void ClearCode(string code)
    {
        // Removes only the first entry with this code that is marked ordered. An entry with the
        // same code that is not ordered stays in the list.
        for (int i = 0; i < mListTargetIAPCode.Count; ++i)
        {
            if (mListTargetIAPCode[i].mTargetCode == code && mListTargetIAPCode[i].mOrdered)
            {
                mListTargetIAPCode.RemoveAt(i);
                break;
            }
        }
    }

    void UpdateCodeState(string code, bool orderState)
    {
        for (int i = 0; i < mListTargetIAPCode.Count; ++i)
        {
            // Changes only the first matching entry whose state differs, so a call that changes
            // nothing leaves the list as it is.
            if (mListTargetIAPCode[i].mTargetCode == code && mListTargetIAPCode[i].mOrdered != orderState)
            {
                mListTargetIAPCode[i].mOrdered = orderState;
                break;
            }
        }
    }

    bool IsOrderedCode(string code)
    {
        for (int i = 0; i < mListTargetIAPCode.Count; ++i)
        {
            if (mListTargetIAPCode[i].mTargetCode == code && mListTargetIAPCode[i].mOrdered)
            {
                return true;
            }
        }
        return false;
    }

    bool IsVaildCode()
    {
        for (int i = 0; i < mListTargetIAPCode.Count; ++i)
        {
            // True as soon as any target entry is still waiting to be ordered.
            if (!mListTargetIAPCode[i].mOrdered)
            {
                return true;
            }
        }
        return false;
    }

    IAPOrderCode GetNotOrder()
    {
        for (int i = 0; i < mListTargetIAPCode.Count; ++i)
        {
            if (!mListTargetIAPCode[i].mOrdered)
            {
                // Returns a copy of the first unordered entry and removes the original. Returns
                // null when every entry is ordered or the list is empty.
                IAPOrderCode code = new IAPOrderCode(mListTargetIAPCode[i]);
                mListTargetIAPCode.RemoveAt(i);
                return code;
            }
        }
        return null;
    }

    /*************************************************************************/
    /***  Notify处理
    /*************************************************************************/
    /// <summary>
    /// 注册消息通知
    /// </summary>
    /// <param name="notify"></param>
    public void RegisterNotify(IPurchase notify)
    {
        // Registering the same listener twice is ignored.
        if (!mNotifyList.Contains(notify))
        {
            mNotifyList.Add(notify);
        }
    }
    public void UnRegisterNotify(IPurchase notify)
    {
        // While a notification loop runs, removal is only queued, so the loop's index and count
        // stay valid.
        if (!mLockNotify)
        {
            if (mNotifyList.Contains(notify))
            {
                mNotifyList.Remove(notify);
            }
        }
        else
        {
            if (!mPendingDelList.Contains(notify))
            {
                mPendingDelList.Add(notify);
            }
        }
    }
    /*************************************************************************/
    /***  获取IAPTable
    /*************************************************************************/
    public IAPCodeUnit GetIAPUnit(int val)
    {
        // An unknown action gives an empty code, and that finds nothing unless the table holds an
        // empty code.
        return GetIAPUnit(GetOrderCode(val));
    }

    public IAPCodeUnit GetIAPUnit(string key)
    {
        // A null key makes ContainsKey throw ArgumentNullException.
        if (mDictIAPCode.ContainsKey(key))
        {
            return mDictIAPCode[key];
        }
        return null;
    }
    public string GetOrderCode(int val)
    {
        // This is a linear scan. If several codes share an action, the first in dictionary
        // enumeration order wins.
        foreach(string key in mDictIAPCode.Keys)
        {
            if (mDictIAPCode[key] != null && mDictIAPCode[key].mAction == val)
            {
                return key;
            }
        }
        return string.Empty;
    }
    private int GetAction(string key)
    {
        if (mDictIAPCode.ContainsKey(key))
        {
            return mDictIAPCode[key].mAction;
        }
        return ((int)IAP_ACTION.INVALID);
    }
    private IAPCodeUnit GetIAPCode(string key)
    {
        if (mDictIAPCode.ContainsKey(key))
        {
            return mDictIAPCode[key];
        }
        return null;
    }

    /// <summary>
    /// 发起交易接口
    /// </summary>
    /// <param name="val"></param>
    public void OrderItem(int val)
    {
        // The analytics event fires before the code lookup, so it is sent even when the order is
        // then dropped.
        SingletonNoMono<SystemCaller>.Instance.OnEvent("purchase", val.ToString(), "1");

        this.OrderItem(GetOrderCode(val), val);
    }
    /// <summary>
    /// 交易逻辑
    /// </summary>
    /// <param name="code"></param>
    /// <param name="val"></param>
    public void OrderItem(string code, int val)
    {
        // Clears PaySucceeded at the start of every order, so a success from an earlier order is
        // not read as this one.
        m_paySucceeded = false;
        if (string.IsNullOrEmpty(code))
        {
            return;
        }
        IAPCodeUnit item = GetIAPCode(code);
        if (item == null)
        {
            Logger.Error("Missing Code-" + code);
            return;
        }

        IAPOrderCode _order = new IAPOrderCode();
        _order.mTargetCode = code;
        _order.mOrderType = val;
        _order.mOrdered = true;
        // Process_BillResult requires this ordered entry. Without it a returned bill for this code
        // is rejected as "Error Bill 3".
        mListTargetIAPCode.Add(_order);

        Logger.Log("ORDER_UNITY-" + item.mAction);
        // The platform receives the action number, and the bill coming back is matched by its
        // code.
        SingletonNoMono<SystemCaller>.Instance.OrderItem(item.mAction);
    }


    public void ProcessBill(string str)
    {
        if (string.IsNullOrEmpty(str))
        {
            return;
        }
        IAPPair pair = new IAPPair(str);
        if (!pair.IsVaild())
        {
            // An unparseable bill is not queued. Its order id clears the pending entry and reports
            // failure at once.
            ClearCode(pair.mOrderId);
            NotifyPurchaseFailed(pair.mOrderId);
            return;
        }
        mListIAPResult.Add(pair);
        Process_BillResult();
    }

    public void Process_BillResult()
    {
        // Expects at least one queued result; reading index 0 of an empty list throws.
        IAPPair pair = mListIAPResult[0];
        if (pair.IsVaild())
        {
            Process_BillResult(pair.mOrderId);
        }
        else
        {
            NotifyPurchaseFailed(pair.mOrderId);
        }
        // The head is removed before the recursive call, so each call handles the next bill. For
        // example, two queued bills are handled by two nested calls.
        mListIAPResult.RemoveAt(0);
        // After a success this removes the ordered entry. After a rejection, ClearCode has already
        // run, and this call finds nothing left.
        ClearCode(pair.mOrderId);
        if (mListIAPResult.Count > 0)
        {
            Process_BillResult();
        }
        if (mListTargetIAPCode.Count == 0)
        {
            return;
        }
    }

    private void Process_BillResult(string str)
    {
        // The checks run in a fixed order: non-empty code, known code, still-ordered code, then a
        // present unit. Each failure stops there and reports failure.
        if (string.IsNullOrEmpty(str))
        {
            Debug.LogError("Error Bill 1");
            // An empty code finds no table unit, so this failure normally reaches no listener.
            NotifyPurchaseFailed(string.Empty);
            return;
        }
        if (!mDictIAPCode.ContainsKey(str))
        {
            Debug.LogError("Error Bill 2");
            ClearCode(str);
            NotifyPurchaseFailed(str);
            return;
        }
        if (!IsOrderedCode(str))
        {
            Debug.LogError("Error Bill 3");
            ClearCode(str);
            NotifyPurchaseFailed(str);
            return;
        }
        IAPCodeUnit unit = GetIAPCode(str);
        if (null == unit)
        {
            Debug.LogError("Error Bill 4");
            ClearCode(str);
            NotifyPurchaseFailed(str);
            return;
        }
        switch (unit.mAction)
        {
            case (int)IAP_ACTION.FOOD_GIFT_PACK:
                {
                }
                break;
            case (int)IAP_ACTION.ONEPOINT18611:
                {
                    break;
                }
            case (int)IAP_ACTION.ONEPOINT18612:
                {
                    break;
                }
            case (int)IAP_ACTION.ONEPOINT18615:
                {
                    break;
                }
            case (int)IAP_ACTION.ONEPOINT98616:
                {
                    break;
                }
            case (int)IAP_ACTION.ONEPOINT28617:
                {
                    break;
                }
            default:
                {
                    break;
                }
        }
        //交易成功 通知
        NotifyPurchaseSuccessed(unit.mCode);
    }

    private bool m_paySucceeded = false;
    public bool PaySucceeded { get { return m_paySucceeded;} }

    private void NotifyPurchaseSuccessed(string purchaseCode)
    {
        IAPCodeUnit unit = GetIAPUnit(purchaseCode);
        if (unit != null)
        {
            BeginNotify();
            for (int i = 0; i < mNotifyList.Count; ++i)
            {
                // The flag becomes true only inside the loop. With no listeners registered, a
                // valid bill still leaves PaySucceeded false.
                m_paySucceeded = true;
                mNotifyList[i].onPurchaseSuccessed(unit.mAction);
            }
            EndNotify();
        }
    }

    private void NotifyPurchaseFailed(string purchaseCode)
    {
        IAPCodeUnit unit = GetIAPUnit(purchaseCode);
        // Only codes present in the table reach listeners. Unknown codes fail with no callback.
        if (unit != null)
        {
            BeginNotify();
            for (int i = 0; i < mNotifyList.Count; ++i)
            {
                m_paySucceeded = false;
                mNotifyList[i].onPurchaseFailed();
            }
            EndNotify();
        }
    }


    /*************************************************************************/
    /***  加载相关

    /*************************************************************************/
    private void LoadTable()
    {
        LoadXMLTable();
    }
    private void BeginNotify()
    {
        mLockNotify = true;
    }

    private void EndNotify()
    {
        mLockNotify = false;
        // Deferred removals are applied only after the loop has ended, and then the pending list
        // is emptied.
        if (mPendingDelList.Count > 0)
        {
            for (int i = 0; i < mPendingDelList.Count; ++i)
            {
                if (mNotifyList.Contains(mPendingDelList[i]))
                {
                    mNotifyList.Remove(mPendingDelList[i]);
                }
            }
            mPendingDelList.Clear();
        }
    }

    private void LoadXMLTable()
    {
        foreach (var data in ConfigDataT<PaymentData>.dataMap)
        {
            // Each config entry is registered with the platform and in the local table. The entry
            // key becomes the action, and OrderInfo becomes the code.
            SingletonNoMono<SystemCaller>.Instance.SetupOrderList(data.Key, data.Value.GiftName, data.Value.GiftName,
                               data.Value.OrderInfo, (long)data.Value.Price);
            IAPCodeUnit unit = new IAPCodeUnit();
            unit.mGiftName = data.Value.GiftName;
            unit.mPrice = (long)data.Value.Price;
            unit.mAction = data.Key;
            unit.mCode = data.Value.OrderInfo;
            // Two entries with the same OrderInfo make Add throw ArgumentException, which aborts
            // the constructor.
            mDictIAPCode.Add(unit.mCode, unit);
        }
    }
    #endregion
}
