/*
 * Shows newly obtained roles one at a time from a queue of role ids, each for a fixed number of
 * seconds or until the confirm button is pressed. setparam takes the queue, shows its first id,
 * removes that id and restarts the hide timer. Outside the activity game the role appears as a
 * rendered idle model, and inside it as a static sprite. The timer callback and the button both
 * call setparam again while ids remain. On the last role they grant the current shop entry's extra
 * items, notify the listener, hide the panel and invoke the bool callback once with true.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class RCGetRolePanel : UIBoxBase
{
    private UIRawImage mRawImg;
    private UIImage mRoleImg;
    private UIImage mNameImg;
    private UIButton mBtnSure;
    private RenderIdleUnit mIdlesUnit;
    /// <summary>
    /// Seconds each role stays on screen before the panel advances. 0 turns the automatic timer
    /// off, so the timer is then never created or ticked, and the panel advances only through the
    /// confirm button.
    /// </summary>
    public int automaticHideTime = 2;
    /// <summary>
    /// Current countdown. setparam stops and destroys it before replacing it, so each role gets a
    /// fresh timer.
    /// </summary>
    public Timer panelHideTimer;
    /// <summary>
    /// Listener told when the last queued role is dismissed. It is passed back into setparam on
    /// every step so it survives the whole chain.
    /// </summary>
    private IOnGetRewardFinish mListener;
    /// <summary>
    /// Completion callback invoked with true after the last role and then cleared, so it fires at
    /// most once per chain.
    /// </summary>
    private System.Action<bool> SAction;
    private int GiftIndex;
    /// <summary>
    /// Queue of role ids still to show. setparam stores the caller's list itself and removes each
    /// id as it is shown, so the caller's list empties as the chain runs.
    /// </summary>
    private List<int> x_list = new List<int>();

    private const string GETROLEPATH = "Image/RCat/RCUIRoleInfo/{0}";



    protected override void OnCreate()
    {
        mBtnSure = GetElement<UIButton>("Content/BtnSure");
        mBtnSure.OnBindEventClick(OnButtonClick);
        mRawImg = GetElement<UIRawImage>("Content/Role/RoleRawImg");
        mRoleImg = GetElement<UIImage>("Content/RoleImg");
        mNameImg = GetElement<UIImage>("Content/Role/name");
    }


    protected override void OnShow()
    {
        base.OnShow();
        SEHAudioManager.Instance.PlayAudio("GetReward");             //播放获得皮肤音效

        if (automaticHideTime != 0)
        {
            panelHideTimer = Timer.CreateTimer(automaticHideTime, panelHideAction);
            panelHideTimer.Start();
        }
        // Inside the activity game, gameplay is paused while the panel is shown.
        if (MonoSingleton<ActivityOnlineCtl>.Instance.pIsGame)
        {
            TimeManager.Instance.GamePause();
        }
    }

    protected override void OnHide()
    {
        base.OnHide();
        // The render unit is released here so the next show starts without a leftover model.
        if (mIdlesUnit != null)
        {
            mIdlesUnit.ReleaseSourse();
            mIdlesUnit = null;
        }
        // Gameplay resumes only in normal mode, and only when no pause or reborn panel is open and
        // no roles remain queued. A panel hidden mid-chain or over another modal panel therefore
        // leaves the game paused.
        if (GameStateManager.Instance.pCurrentGS.pGameMode == EGameMode.NormalGame)
        {
            if (GameStateManager.Instance.pCurrentGS.GetUIPage<RCPausePanel>() && GameStateManager.Instance.pCurrentGS.GetUIPage<RCPausePanel>().pIsShow)
            {
                return;
            }
            if (GameStateManager.Instance.pCurrentGS.GetUIPage<RCRebornPanel>() && GameStateManager.Instance.pCurrentGS.GetUIPage<RCRebornPanel>().pIsShow)
            {
                return;
            }
            if (x_list.Count > 0)
            {
                return;
            }
            TimeManager.Instance.GameResume();
        }
    }
    void Update()
    {
        if (automaticHideTime != 0)
        {
            // Unscaled delta keeps the countdown independent of Time.timeScale, so it still
            // advances while gameplay time is stopped.
            panelHideTimer.Update(Time.unscaledDeltaTime);
        }
    }
    void panelHideAction(ParamTable pd)
    {
        panelHideTimer.Stop();
        panelHideTimer.Destroy();
        if (x_list.Count > 0)
        {
            if (automaticHideTime != 0)
            {
                panelHideTimer = Timer.CreateTimer(automaticHideTime, panelHideAction);
                panelHideTimer.Start();
            }
            setparam(GiftIndex, x_list, mListener, SAction);
        }
        else
        {
            // Shop entry 34 grants nothing extra. For any other shop id every additional item is
            // added to the player, and a reward panel opens only when the first item counts as
            // prop info.
            if (SEHGameData.Instance.shopid != 34)
            {
                Dictionary<int, int> additional = ConfigDataT<RCShopData>.dataMap[SEHGameData.Instance.shopid].additional;
                RCPlayerData temp = RCPlayerData.Instance;
                List<int> x_infoList = new List<int>();
                foreach (KeyValuePair<int, int> key in additional)
                {
                    temp.AddAll(key.Key, key.Value);
                    x_infoList.Add(key.Key);
                }
                if (temp.IsPropInfo(temp.FirstKey(additional)))
                {
                    ShowRCGetPanel showRCGetPanel = new ShowRCGetPanel();
                    showRCGetPanel.Init(additional, string.Empty, "Title");
                }
            }
            // Order matters here: the listener runs first, then Hide runs OnHide, which may resume
            // the game, and the bool callback runs last.
            if (mListener != null)
            {
                mListener.onFinish();
            }
            Hide();
            if (SAction != null)
            {
                SAction(true);
                SAction = null;
            }
        } 
    }
    public void setparam(int index, List<int> x_int, IOnGetRewardFinish onFinish = null, System.Action<bool> _saction = null)
    {
        // Gameplay is resumed on each step, and OnHide decides later whether it keeps running
        // after the panel closes.
        TimeManager.Instance.GameResume();
        SAction = _saction;
        if (panelHideTimer != null)
        {
            panelHideTimer.Stop();
            panelHideTimer.Destroy();
        }
        if (automaticHideTime != 0)
        {
            panelHideTimer = Timer.CreateTimer(automaticHideTime, panelHideAction);
            panelHideTimer.Start();
        }
        GiftIndex = index;
        x_list = x_int;
        // The list must be non-empty, because its first element is read directly. Example: with
        // x_int = [7, 9], role 7 is shown now and 9 stays queued for the next step.
        int _index = x_list[0];
        if (!MonoSingleton<ActivityOnlineCtl>.Instance.pIsGame)
        {
            mRawImg.Show();
            mRoleImg.Hide();
            // One render unit is created on first use and reused for every role in the chain, and
            // OnHide releases it.
            if (mIdlesUnit == null)
            {
                mIdlesUnit = new RenderIdleUnit(mRawImg);
            }
            mIdlesUnit.ClearIdles(-0.5f);
            mIdlesUnit.pRenderTexObj.pCameraOrthographicSize = 1.77f;
            Animator anim = mIdlesUnit.AddIdle(_index, new Vector3(0f, -1.13f, 0f));
            mIdlesUnit.pIdleTrans.localEulerAngles = Vector3.zero;
            anim.SetTrigger("IdleTrigger");
        }
        else
        {
            mRawImg.Hide();
            mRoleImg.Show();
            // Sprite paths are built from the id. For example, id 7 loads
            // "Image/RCat/RCUIRoleInfo/r_7" here and "n_7" for the name image below.
            mRoleImg.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(GETROLEPATH, "r_" + _index)));
        }
        mNameImg.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(GETROLEPATH, "n_" + _index)));
        mListener = onFinish;
        // Remove drops the first occurrence of the value, which is the element just read, so a
        // duplicate id further back in the queue is still shown.
        x_list.Remove(_index);
    }
    /// <summary>
    /// Confirm mirrors the timer path and grants the shop extras only on the last press.
    /// </summary>
    protected override void OnButtonClick(GameObject go)
    {
        if (go == mBtnSure.gameObject)
        {
            // Extras are granted only on the press that closes the panel, when no roles remain,
            // matching the timer path. Shop id 34 is excluded here too.
            if (SEHGameData.Instance.shopid != 34 && x_list.Count == 0)
            {
                Dictionary<int, int> additional = ConfigDataT<RCShopData>.dataMap[SEHGameData.Instance.shopid].additional;
                RCPlayerData temp = RCPlayerData.Instance;
                List<int> x_infoList = new List<int>();
                foreach (KeyValuePair<int, int> key in additional)
                {
                    temp.AddAll(key.Key, key.Value);
                    x_infoList.Add(key.Key);
                }
                if (temp.IsPropInfo(temp.FirstKey(additional)))
                {
                    ShowRCGetPanel showRCGetPanel = new ShowRCGetPanel();
                    showRCGetPanel.Init(additional, string.Empty, "Title");
                }
            }
            if (x_list.Count > 0)
            {
                if (automaticHideTime != 0)
                {
                    panelHideTimer = Timer.CreateTimer(automaticHideTime, panelHideAction);
                    panelHideTimer.Start();
                }
                setparam(GiftIndex, x_list, mListener, SAction);
            }
            else
            {
                if (mListener != null)
                {
                    mListener.onFinish();
                }
                Hide();
                if (SAction != null)
                {
                    SAction(true);
                    SAction = null;
                }
            }
        }
    }
}
