using UnityEngine;

/// <summary>
/// Pauses and resumes the game through Time.timeScale. SlowCrossNormal resumes slowed and eases
/// the scale back to 1 over SLOW_CROSS_TIME seconds of real time, ticked by OnSystemUpdate.
/// </summary>
public class TimeManager : SystemBase
{
    private const float SLOW_CROSS_SCALE = 0.2f;
    private const float SLOW_CROSS_TIME = 1f;

    private bool mIsSlowCross = false;
    private float mSlowCrossCount = 0f;

    private static object mLock = new object();
    private static TimeManager mInstance = null;
    public static TimeManager Instance
    {
        get
        {
            lock (mLock)
            {
                if (mInstance == null)
                {
                    mInstance = new TimeManager();
                }
                return mInstance;
            }
        }
    }

    /// <summary>
    /// The game's frame time, scaled by the pause and the slow resume.
    /// </summary>
    public static float deltaTime
    {
        get { return Time.deltaTime; }
    }

    /// <summary>
    /// The frame time that keeps running while the game is paused.
    /// </summary>
    public static float unscaledDeltaTime
    {
        get { return Time.unscaledDeltaTime; }
    }

    /// <summary>
    /// Freezes the game; a slow resume under way stops, so that it cannot unfreeze it.
    /// </summary>
    public void GamePause()
    {
        mIsSlowCross = false;
        Time.timeScale = 0f;
    }

    public void GameResume()
    {
        mIsSlowCross = false;
        Time.timeScale = 1f;
    }

    /// <summary>
    /// Resumes only in a NormalGame round, and only when no page that froze the game (the pause,
    /// reborn, information, level-up and results pages) is showing, so that it keeps it frozen.
    /// </summary>
    public void GameResumeSpecial()
    {
        GSBase gs = GameStateManager.Instance.pCurrentGS;
        if (gs.pGameMode != EGameMode.NormalGame)
        {
            return;
        }
        if (IsShown<RCPausePanel>(gs) || IsShown<RCRebornPanel>(gs) || IsShown<DLInformationPanel>(gs)
            || IsShown<DLRebornPanel>(gs) || IsShown<DLUpgradeTipPanel>(gs) || IsShown<DLVictoryPanel>(gs))
        {
            return;
        }
        GameResume();
    }

    private static bool IsShown<T>(GSBase gs) where T : UIBoxBase
    {
        T page = gs.GetUIPage<T>();
        return page && page.pIsShow;
    }

    /// <summary>
    /// Continues the game slowed down, then eases the speed back to normal.
    /// </summary>
    public void SlowCrossNormal()
    {
        mIsSlowCross = true;
        mSlowCrossCount = 0f;
        Time.timeScale = SLOW_CROSS_SCALE;
    }

    /// <summary>
    /// Stops the easing and leaves the time scale as it is.
    /// </summary>
    public void CancelSlowCrossNormal()
    {
        mIsSlowCross = false;
    }

    protected override void OnSystemUpdate(float deltaTime)
    {
        base.OnSystemUpdate(deltaTime);
        if (!mIsSlowCross)
        {
            return;
        }
        mSlowCrossCount += Time.unscaledDeltaTime;
        if (mSlowCrossCount >= SLOW_CROSS_TIME)
        {
            mIsSlowCross = false;
            Time.timeScale = 1f;
        }
        else
        {
            Time.timeScale = Mathf.Lerp(SLOW_CROSS_SCALE, 1f, mSlowCrossCount / SLOW_CROSS_TIME);
        }
    }
}
