/*
 * Shows a mode banner that closes itself. OnShow replays the effect for the set mode type and
 * starts a 6-second timer, which Update advances each frame. When the timer finishes, the panel
 * destroys the timer, hides and asks the UI manager to delete the panel. SetModeType must be
 * called before Show, and OnHide resets the type to None.
 */
using UnityEngine;

public class RCModePanel : UIBoxBase {

    private Timer mTimerHide;
    private const float mHideTime = 6f;
    private EModeType mEModeType;

    private Transform mTransEffect;

    public RCModePanel()
    {
    }

    protected override void OnCreate()
    {
        mTransEffect = transform.Find("Content/Effect");
    }

    private void Update()
    {
        if(mTimerHide != null){
            mTimerHide.Update(TimeManager.deltaTime);
        }
    }

    public void SetModeType(EModeType type)
    {
        mEModeType = type;
    }

    protected override void OnShow()
    {
        base.OnShow();

        switch(mEModeType)
        {
            case EModeType.None:
                break;
            case EModeType.Endless:
                GameObject go = mTransEffect.Find("EUI_ModeP_01").gameObject;
                // Turning the child off and on again fires its enable step anew, so components
                // that start on enable play from the beginning.
                go.SetActive(false);
                go.SetActive(true);
                break;
        }

        mTimerHide = Timer.CreateTimer(mHideTime, FinishEvent, null);
        mTimerHide.SetIntervalCallback(1, IntervalEvent);
    }

    private void IntervalEvent(ParamTable pt)
    {
    }

    private void FinishEvent(ParamTable pt)
    {
        mTimerHide.Destroy();
        mTimerHide = null;
        Hide();
        UIManager.Instance.DeleteUI(this);
    }

    protected override void OnHide()
    {
        base.OnHide();
        mEModeType = EModeType.None;
    }
}
