/*
 * Score button that shows the buffered score plus the current tool's configured score, refreshed
 * every frame. Holding the press for 0.5 s shows a content image and sets pIsContent. A click
 * calls OnDisplayHome and resets the hold. ScoreCount runs a number tween on the score text and
 * calls the given action with true when the tween finishes.
 */
using UnityEngine;
using UGUI;
using UnityEngine.Events;

public class UIScoreInfo : UIElement {

    public delegate void VoidDelegate();
    public VoidDelegate OnDisplayHome;

    private UIButton mBtnClick;
    private UIText mTxtScore;
    private UITweenNumberCounter mUINumCount;
    private System.Action<bool> mAction;

    private UIImage mContent;
    private bool mIsBtnDown;
    private float mTime;

    private const float mTotalTime = 0.5f;

    private bool mIsContent;
    public bool pIsContent
    {
        get { return mIsContent; }
    }

    protected override void OnCreate()
    {
        mBtnClick = GetElement<UIButton>(string.Empty);
        mBtnClick.OnBindEventDown(ButtonDown);
        mBtnClick.OnBindEventUp(ButtonUp);
        mBtnClick.OnBindEventClick(ButtonClick);

        mTxtScore = GetElement<UIText>("Text");
        mContent = GetElement<UIImage>("Image");
    }

    protected override void OnShow()
    {
        base.OnShow();
        // A pending action from an earlier showing is dropped, so it is never called after the
        // element is shown again.
        mAction = null;
        RefreshUI();
        ResetDownInfo();
        UniqueEffect();
    }

    public void RefreshUI()
    {
        mTxtScore.SetText((RCPlayerData.Instance.pBufferScore + ConfigDataT<RCToolData>.dataMap[SEHGameData.Instance.Toolid].Score).ToString());
    }

    public void ScoreCount(int num,System.Action<bool> action)
    {
        // Counts the text up to num over 0.3 s.
        mUINumCount = UITweenNumberCounter.Begin(mTxtScore.gameObject, 0.3f,(uint) num);
        mAction = action;
        mUINumCount.AddOnFinished(Event);

        SEHAudioManager.Instance.PlayAudio("home_score");
    }

    private void Event(UITweenerBase ui)
    {
        // The handler and the tween reference are cleared before the action runs, and the action
        // is called at most once.
        mUINumCount.RemoveAllOnFinished();
        mUINumCount = null;

        if (mAction != null)
        {
            mAction(true);
            mAction = null;
        }
    }

    protected override void OnHide()
    {
        base.OnHide();
        // Hiding during a count removes the finish handler, so the pending action is not called.
        if (mUINumCount != null)
        {
            mUINumCount.RemoveAllOnFinished();
            mUINumCount = null;
        }
    }

    private void ResetDownInfo()
    {
        mIsBtnDown = false;
        mTime = 0;
        mContent.Hide();
    }

    private void ButtonDown(GameObject go)
    {
        mIsBtnDown = true;
    }

    private void ButtonUp(GameObject go)
    {
        // Releasing at or after 0.5 s hides the content again; a shorter press only clears
        // pIsContent.
        if (mTime >= mTotalTime)
        {
            ResetDownInfo();
        }
        else
        {
            mIsContent = false;
        }
    }

    private void Update()
    {
        if (mIsBtnDown)
        {
            mTime += TimeManager.deltaTime;
            // For example, after 0.5 s of accumulated frame time the content shows, and it stays
            // shown on later frames while the press is held.
            if (mTime >= mTotalTime)
            {
                mIsContent = true;
                mContent.Show();
            }
        }
        RefreshUI();
    }

    private void ButtonClick(GameObject go)
    {
        if (OnDisplayHome != null)
        {
            OnDisplayHome();
        }
        ResetDownInfo();
        mIsContent = false;
    }

    /// <summary>
    /// The default of false disables the score text's scale tween, and true restarts it from its
    /// beginning.
    /// </summary>
    public void UniqueEffect(bool isActive = false)
    {
        UITweenScale uts = mTxtScore.GetComponent<UITweenScale>();
        if (uts != null)
        {
            if (isActive)
            {
                uts.enabled = true;
                uts.ResetToBeginning();
            }
            else
            {
                uts.enabled = false;
            }
        }
    }
}
