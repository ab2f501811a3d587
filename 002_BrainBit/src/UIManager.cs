using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Makes the pages and keeps one of each type under the UI root (Prefabs/UI/UIRoot, kept across
/// scene loads, with its "UICamera"). A page comes from the layout Prefabs/UI/&lt;class name&gt;, is
/// named after its class, gets its sorting order and starts hidden; pages made later draw over
/// earlier ones, and the tip page over all of them.
/// </summary>
public class UIManager
{
    private const string UIROOT_PATH = "Prefabs/UI/UIRoot";
    private const string PAGE_PATH = "Prefabs/UI/{0}";
    // Sorting orders: one band per EUI_TYPE, pages 10 apart so that a page's effects can draw at
    // its order + 1.
    private const int LAYER_ORDER = 1000;
    private const int PAGE_ORDER = 10;

    private GameObject mUIRoot;
    private Dictionary<Type, UIBoxBase> mPageDic = new Dictionary<Type, UIBoxBase>();
    private int mPageCount = 0;
    // Layouts reported missing, each once (ActivityOnlineCtl asks for its page every frame).
    private HashSet<string> mMissingLayouts = new HashSet<string>();

    private static object mLock = new object();
    private static UIManager mInstance = null;
    public static UIManager Instance
    {
        get
        {
            lock (mLock)
            {
                if (mInstance == null)
                {
                    mInstance = new UIManager();
                }
                return mInstance;
            }
        }
    }

    private Transform pUIRoot
    {
        get
        {
            if (mUIRoot == null)
            {
                mUIRoot = Object.Instantiate(Resources.Load<GameObject>(UIROOT_PATH));
                mUIRoot.name = "UIRoot";
                Object.DontDestroyOnLoad(mUIRoot);
            }
            return mUIRoot.transform;
        }
    }

    /// <summary>
    /// The page of type T, made the first time, with data handed to its SetStateData. It is not
    /// shown; null when its layout cannot be loaded.
    /// </summary>
    public T CreateAndGetUIPage<T>(object data = null) where T : UIBoxBase
    {
        T page = GetOrCreatePage<T>();
        if (page != null)
        {
            page.SetStateData(data);
        }
        return page;
    }

    /// <summary>
    /// The existing page of type T, or null.
    /// </summary>
    internal T GetPage<T>() where T : UIBoxBase
    {
        UIBoxBase page;
        if (mPageDic.TryGetValue(typeof(T), out page) && page != null)
        {
            return (T)page;
        }
        return null;
    }

    internal T GetOrCreatePage<T>() where T : UIBoxBase
    {
        T page = GetPage<T>();
        if (page != null)
        {
            return page;
        }

        string pageName = typeof(T).Name;
        GameObject prefab = Resources.Load<GameObject>(string.Format(PAGE_PATH, pageName));
        if (prefab == null)
        {
            if (mMissingLayouts.Add(pageName))
            {
                Debug.LogError("UIManager: no page layout " + string.Format(PAGE_PATH, pageName));
            }
            return null;
        }
        GameObject go = Object.Instantiate(prefab, pUIRoot, false);
        go.name = pageName;
        page = go.GetComponent<T>();
        if (page == null)
        {
            page = go.AddComponent<T>();
        }
        // A page wakes (and runs its OnCreate) while active, so it is ready for SetStateData;
        // then it is hidden until its Show.
        if (!go.activeSelf)
        {
            go.SetActive(true);
        }
        go.SetActive(false);

        mPageCount++;
        EnumDataDef.EUI_TYPE layer = typeof(T) == typeof(RCTipPanel) ? EnumDataDef.EUI_TYPE.Tips : EnumDataDef.EUI_TYPE.Normal;
        page.SetSortingOrder(LAYER_ORDER * (int)layer + PAGE_ORDER * mPageCount);
        mPageDic[typeof(T)] = page;
        return page;
    }

    /// <summary>
    /// Destroys the page; the next CreateAndGetUIPage of its type makes a new one.
    /// </summary>
    public void DeleteUI(UIBoxBase page)
    {
        UIBoxBase cached;
        if (mPageDic.TryGetValue(page.GetType(), out cached) && cached == page)
        {
            mPageDic.Remove(page.GetType());
        }
        Object.Destroy(page.gameObject);
    }

    /// <summary>
    /// Opens the tip page with the content and the buttons of the type; a button closes it and
    /// calls its callback (if any) with the button's GameObject.
    /// </summary>
    public void ShowTip(Action<GameObject> onConfirm, Action<GameObject> onCancel, EnumDataDef.TipType type, string content)
    {
        RCTipPanel tip = CreateAndGetUIPage<RCTipPanel>(new TipData(type, content));
        if (tip != null)
        {
            tip.SetCallBack(onConfirm, onCancel);
            tip.Show();
        }
    }

    /// <summary>
    /// Opens the gift pack offer; onDone gets the result when the player is done with it.
    /// </summary>
    public void GiftClick(int giftId, Action<bool> onDone, int mode = 0)
    {
        RCGiftPanel panel = CreateAndGetUIPage<RCGiftPanel>();
        if (panel != null)
        {
            panel.Show();
            panel.Setdata(giftId, onDone);
        }
    }

    /// <summary>
    /// Opens the gift pack offer for a queue of packs, shown one after another.
    /// </summary>
    public void GiftClickList(List<int> giftIds, Action<bool> onDone, int mode = 0)
    {
        RCGiftPanel panel = CreateAndGetUIPage<RCGiftPanel>();
        if (panel != null)
        {
            panel.Show();
            panel.Setdata(giftIds, onDone);
        }
    }
}
