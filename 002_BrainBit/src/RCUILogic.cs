using System.Collections.Generic;

/// <summary>
/// The menu's shared UI logic: the player-data listeners (IUpdateInfo), the game music, and
/// bringing back the main menu after a round.
/// </summary>
public class RCUILogic
{
    /// <summary>
    /// Locked while the listeners are notified; removals then wait in mPendingDelList.
    /// </summary>
    private bool mLockNotify = false;
    private List<IUpdateInfo> mNotifyList = new List<IUpdateInfo>();
    private List<IUpdateInfo> mPendingDelList = new List<IUpdateInfo>();

    private string mGameMusic = null;

    public RCUILogic()
    {
    }

    public void RegisterNotify(IUpdateInfo notify)
    {
        if (!mNotifyList.Contains(notify))
        {
            mNotifyList.Add(notify);
        }
    }

    public void UnregisterNotify(IUpdateInfo notify)
    {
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

    /// <summary>
    /// Saves the player data, then tells every listener about it.
    /// </summary>
    public void SetPlayerData(RCPlayerData pd)
    {
        pd.Save();
        mLockNotify = true;
        for (int i = 0; i < mNotifyList.Count; ++i)
        {
            mNotifyList[i].UpdatePlayerInfo(pd);
        }
        mLockNotify = false;
        for (int i = 0; i < mPendingDelList.Count; ++i)
        {
            mNotifyList.Remove(mPendingDelList[i]);
        }
        mPendingDelList.Clear();
    }

    /// <summary>
    /// Remembers the round's music and plays it in a loop in place of the music playing now.
    /// </summary>
    public void RecordAndPlayGameMusic(string audioId)
    {
        mGameMusic = audioId;
        PlayGameMusic();
    }

    /// <summary>
    /// Plays the remembered round music again (after a section that had its own).
    /// </summary>
    public void ResumePreviousGameMusic()
    {
        if (mGameMusic == null || SEHAudioManager.Instance.IsAudioPlaying(mGameMusic))
        {
            return;
        }
        PlayGameMusic();
    }

    private void PlayGameMusic()
    {
        SEHAudioManager.Instance.StopBackground();
        SEHAudioManager.Instance.PlayAudio(mGameMusic, true, true, AudioType.Music);
    }

    /// <summary>
    /// Brings back the main menu: the role scene, rebuilt, under the menu page.
    /// </summary>
    public void DisplayUI()
    {
        GSBase gs = GameStateManager.Instance.pCurrentGS;
        RCMainScene scene = gs.CreateAndGetUIPage<RCMainScene>();
        if (scene != null)
        {
            // A scene still up from the round is hidden first, which tears its models down, so
            // that Reset builds them again.
            if (scene.pIsShow)
            {
                scene.Hide();
            }
            scene.Reset();
            scene.Show();
        }
        RCMainPanel panel = gs.CreateAndGetUIPage<RCMainPanel>();
        if (panel != null)
        {
            panel.Show();
        }
    }

    /// <summary>
    /// While the results are up, gets the role scene ready again (its camera and models) for the
    /// menu or the next round.
    /// </summary>
    public void PreLoadUIAgain()
    {
        RCMainScene scene = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<RCMainScene>();
        if (scene != null)
        {
            scene.Reset();
        }
    }
}
