/*
 * Keeps one lazily created manager that counts a timed award down from 299 seconds on every system
 * update. Each update subtracts half the frame time, refreshes the Minutes and Seconds fields, and
 * builds an "mm : ss" string that OnSystemUpdate discards. Any other caller of AwardCountDown also
 * advances the same timer, because each call consumes time.
 */
using UnityEngine;

public class MainAwardManager : SystemBase
{
    #region 系统
    private static object mLock = new object();
    private static MainAwardManager mInstance = null;
    public static MainAwardManager Instance
    {
        get
        {
            // Locking around the null check ensures only one instance is created, even when
            // threads race on first access.
            lock (mLock)
            {
                if (mInstance == null)
                {
                    mInstance = new MainAwardManager();
                }
                return mInstance;
            }
        }
    }
    #endregion


    #region 限时有奖抓娃娃倒计时
    public const int AWARD_WAIT_SECOND = 299;
    private int AwardTime;
    private float mMinutes;
    private float mSeconds;
    private int AwardID = 20012;
    private float mAwardTimeLeft = 299.0f;
    public float AwardTimeLeft
    {
        get { return mAwardTimeLeft; }
        set { mAwardTimeLeft = value; }
    }

    public float Minutes { get { return mMinutes; } set { mMinutes = value; } }
    public float Seconds { get { return mSeconds; } set { mSeconds = value; } }

    /// <summary>
    /// 20012有奖抓抓倒计时
    /// </summary>
    /// <returns></returns>
    public string AwardCountDown()
    {
        string strBuilder = string.Empty;
        // Halving deltaTime makes the 299 second budget last about 598 real seconds.
        mAwardTimeLeft -= Time.deltaTime/2;
        // For example, 125.4 seconds left gives Minutes 2 and Seconds 5.4.
        mMinutes = Mathf.Floor(mAwardTimeLeft / 60);
        mSeconds = mAwardTimeLeft % 60;
        strBuilder = string.Format("{0:00} : {1:00}", mMinutes, mSeconds);
        // The cast truncates toward zero, so any value below 1 ends the countdown. For example,
        // 0.7 is clamped to 0 and returns an empty string instead of "00 : 01".
        if ((int)mAwardTimeLeft <= 0)
        {
            mAwardTimeLeft = 0;
            return string.Empty;
        }
        return strBuilder;
    }

    #endregion

    #region 重载
    protected override void OnSystemUpdate(float deltaTime)
    {
        base.OnSystemUpdate(deltaTime);
        AwardCountDown();
    }
    #endregion
}
