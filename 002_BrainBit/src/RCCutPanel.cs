/*
 * Short-lived overlay for effects. Showing it replays its tween from the start, and Update hides
 * it after TestTimer seconds of scaled time while clearing SEHGameData.isClick. PlayEffect
 * restarts a named child effect and schedules a coroutine that deactivates it and hides the panel
 * after a fixed delay. Hiding stops any pending coroutine.
 */
using UnityEngine;
using System.Collections;
using UGUI;

public class RCCutPanel : UIBoxBase
{
    private UITweenPosition temp;
    private float CloseTimer = 0.0f;
    public float TestTimer = 1.0f;

    private Transform mTransEffect;

    protected override void OnCreate()
    {
        mTransEffect = base.transform.Find("Effect");

        // All effect children start inactive, so only a requested one plays.
        ResetAllEffect();

        temp = GetComponent<UITweenPosition>();

    }

    protected override void OnShow()
    {
        base.OnShow();
        // The current position becomes the tween's end value, and the tween restarts from its
        // begin value.
        temp.SetEndToCurrentValue();
        temp.enabled = true;
        temp.ResetToBeginning();
    }

    void Update()
    {
        CloseTimer += Time.deltaTime;
        // Counted in scaled time, so it does not advance while timeScale is 0.
        if (CloseTimer >= TestTimer)
        {
            SEHGameData.Instance.isClick = false;
            CloseTimer = 0f;
            Hide();
        }
    }
    void ResetAllEffect()
    {
        for (int i = 0, icount = mTransEffect.childCount; i < icount; i++)
        {
            mTransEffect.GetChild(i).gameObject.SetActive(false);
        }
    }

    protected override void OnHide()
    {
        base.OnHide();
        // Stops pending delayed hides so they cannot close a later showing.
        StopAllCoroutines();
    }

    public void PlayEffect(string name, object arg = null)
    {
        // Names other than "Cut" and "EUI_MainP_01" do nothing.
        switch (name)
        {
            case "Cut":
                GameObject go = mTransEffect.Find(name).gameObject;
                // Deactivating before activating restarts the effect even if it was already
                // active.
                go.SetActive(false);
                go.SetActive(true);

                HideEffect(name, .5f);
                break;
            case "EUI_MainP_01":
                go = mTransEffect.Find(name).gameObject;
                go.SetActive(false);
                go.SetActive(true);
                // The effect draws one order above the canvas. arg must be a boxed bool: true
                // keeps x scale 1, false mirrors it to -1.
                go.transform.GetChild(0).GetChild(0).GetComponent<Renderer>().sortingOrder = pCanvas.renderOrder + 1;
                go.transform.localScale = new Vector3(((bool)arg == true) ? 1 : -1, 1, 1);


                HideEffect(name, .3f);
                break;
        }
    }

    public void HideEffect(string name, float hideTime)
    {
        StartCoroutine(DealyHideEffect(name, hideTime));
    }

    IEnumerator DealyHideEffect(string name, float hideTime)
    {
        yield return new WaitForSeconds(hideTime);
        switch (name)
        {
            case "Cut":
                {
                    GameObject go = mTransEffect.Find(name).gameObject;
                    go.SetActive(false);
                    Hide();
                }
                break;
            case "EUI_MainP_01":
                {
                    GameObject go = mTransEffect.Find(name).gameObject;
                    go.SetActive(false);
                    Hide();
                }
                break;
        }
    }


}
