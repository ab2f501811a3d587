using System;
using UnityEngine;

/// <summary>
/// Settings: the music and sound switches of the save. Each press flips its switch, mutes or
/// unmutes the playing audio and saves. Closing hides the page, reports back through the action
/// and lets the main menu take clicks again (it locked them when it opened this page).
/// </summary>
public class RCSettingPanel : UIBoxBase
{
    private UIButton mBtnMusic;
    private UIText mTxtMusic;
    private UIButton mBtnSound;
    private UIText mTxtSound;
    private UIButton mBtnClose;
    private Action<bool> mAction;

    protected override void OnCreate()
    {
        mBtnMusic = GetElement<UIButton>("Content/BtnMusic");
        mBtnMusic.OnBindEventClick(OnButtonClick);
        mTxtMusic = GetElement<UIText>("Content/BtnMusic/State");
        mBtnSound = GetElement<UIButton>("Content/BtnSound");
        mBtnSound.OnBindEventClick(OnButtonClick);
        mTxtSound = GetElement<UIText>("Content/BtnSound/State");
        mBtnClose = GetElement<UIButton>("Content/BtnClose");
        mBtnClose.OnBindEventClick(OnButtonClick);
    }

    protected override void OnShow()
    {
        base.OnShow();
        Refresh();
    }

    /// <summary>
    /// The action runs once, when the page closes.
    /// </summary>
    public void SetAction(Action<bool> action)
    {
        mAction = action;
    }

    protected override void OnButtonClick(GameObject go)
    {
        RCPlayerData pd = RCPlayerData.Instance;
        if (go == mBtnMusic.gameObject)
        {
            pd.pIsMusic = !pd.pIsMusic;
            SEHAudioManager.Instance.MuteBackground(!pd.pIsMusic);
            pd.Save();
            Refresh();
        }
        else if (go == mBtnSound.gameObject)
        {
            pd.pIsSound = !pd.pIsSound;
            // MuteAllAudio covers the music too, which then follows its own switch again.
            SEHAudioManager.Instance.MuteAllAudio(!pd.pIsSound);
            SEHAudioManager.Instance.MuteBackground(!pd.pIsMusic);
            pd.Save();
            Refresh();
        }
        else if (go == mBtnClose.gameObject)
        {
            Hide();
            SEHGameData.Instance.isClick = false;
            if (mAction != null)
            {
                Action<bool> action = mAction;
                mAction = null;
                action(true);
            }
        }
    }

    private void Refresh()
    {
        RCPlayerData pd = RCPlayerData.Instance;
        mTxtMusic.SetText(pd.pIsMusic ? "开" : "关");
        mTxtSound.SetText(pd.pIsSound ? "开" : "关");
    }
}
