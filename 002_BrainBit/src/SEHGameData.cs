/*
 * Lazily created singleton that holds per-session game flags and ids. ShowAd asks SystemCaller
 * whether the ad board for a slot number is on, and shows or hides that slot's notification.
 * Release drops the static instance, so the next Instance access builds a fresh object with every
 * field back at its initial value.
 */
using UnityEngine;
using PELSANEX;

public class SEHGameData
{
    public bool isClick = false;
    
    public int Toolid = 1;
    
    public int dlid = 3;
    
    public int shopid = 0;
    
    public bool isReborn;
    
    public bool isClickShop = false;
    
    public bool IsHurt = false;
    
    public int MosId = 0;
    
    public int RebornNum = 0;

    /// <summary>
    /// Captured once, when the singleton is constructed.
    /// </summary>
    private RCPlayerData pd = RCPlayerData.Instance;

    private static SEHGameData mInstance = null;
    
    public static SEHGameData Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new SEHGameData();
            }
            return mInstance;
        }
    }

    /// <summary>
    /// 是否显示广告
    /// </summary>
    public bool ShowAd(int Num)
    {
        bool result = false;
        // Slots 1 to 9 use board A and slot 10 uses board D. Every other number, including 0,
        // negatives and values above 10, falls to board B. For example, Num 12 checks
        // BoardB_Function; if it returns 1, DisplayADNotify("12") runs and the method returns
        // true, otherwise HideADNotify("12") runs and it returns false.
        if (Num <= 9 && Num >= 1)
        {
            if (SingletonNoMono<SystemCaller>.Instance.BoardA_Function() == 1)
            {
                result = true;
                SingletonNoMono<SystemCaller>.Instance.DisplayADNotify(Num.ToString());
            }
            else
            {
                result = false;
                SingletonNoMono<SystemCaller>.Instance.HideADNotify(Num.ToString());
            }
        }
        else if (Num == 10)
        {
            if (SingletonNoMono<SystemCaller>.Instance.BoardD_Function() == 1)
            {
                result = true;
                SingletonNoMono<SystemCaller>.Instance.DisplayADNotify(Num.ToString());
            }
            else
            {
                result = false;
                SingletonNoMono<SystemCaller>.Instance.HideADNotify(Num.ToString());
            }
        }
        else
        {
            if (SingletonNoMono<SystemCaller>.Instance.BoardB_Function() == 1)
            {
                result = true;
                SingletonNoMono<SystemCaller>.Instance.DisplayADNotify(Num.ToString());
            }
            else
            {
                result = false;
                SingletonNoMono<SystemCaller>.Instance.HideADNotify(Num.ToString());
            }
        }
        return result;
    }
    
    public void Release()
    {
        // Existing references to the old object keep working; only later Instance calls get a new
        // one.
        mInstance = null;
    }
}
