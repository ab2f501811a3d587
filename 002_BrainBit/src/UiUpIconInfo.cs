/*
 * Shows queued achievement pop-ups one after another. SetData cancels pending coroutines and
 * fetches a dictionary from ActivityOnlineCtl. RefreshUI takes its first entry: the key indexes
 * RCAchieveData, and the value chooses the grade label and sprite suffixes. DealyPlayEffect plays
 * EUI_AchiP_02, and after 0.9 s PanelHideFun reveals the icon and name. Then, 1.5 s later,
 * DealyContinue calls SetData again while ListACount is above zero, or hides the panel. The close
 * button jumps straight to the reveal step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIUpIconInfo : UIElement
{
    private UIButton mBtnClose;
    private UIImage mIcon;
    private UIImage mIconShadow;
    private UIText mName;
    private Dictionary<int, int> mDic;
    /// <summary>
    /// {0} receives the config's iconImg followed by a grade suffix letter.
    /// </summary>
    private const string PATH = "Image/RCat/RCAchievelPanel/{0}";

    private Transform mEffectParentTrans;

    protected override void OnCreate()
    {
        mBtnClose = GetElement<UIButton>("BtnClose");
        mBtnClose.OnBindEventClick(ButtonClick);

        mIcon = GetElement<UIImage>("BG/Icon");
        mIconShadow = GetElement<UIImage>("BG/IconShadow");
        mName = GetElement<UIText>("BG/Icon/Name");
        mEffectParentTrans = transform.Find("Effect");
    }

    /// <summary>
    /// Turning the object off and then on restarts its effects from the beginning. Names other than
    /// EUI_AchiP_02 are ignored.
    /// </summary>
    private void PlayEffect(string name)
    {
        if(mEffectParentTrans == null)
        {
            return;
        }
        GameObject go = null;
        switch(name)
        {
            case "EUI_AchiP_02":
                go = mEffectParentTrans.Find(name).gameObject;
                if(go != null)
                {
                    go.SetActive(false);
                    go.SetActive(true);
                }
                break;
        }
    }

    private void HideEffect(string name,float hideTime)
    {
        if(mEffectParentTrans == null)
        {
            return;
        }
    }

    private IEnumerator DealyHideEffect(string name, float hideTime)
    {
        yield return new WaitForSeconds(hideTime);
        GameObject go = null;
        switch(name)
        {
            case "EUI_AchiP_02":
                go = mEffectParentTrans.Find(name).gameObject;
                if(go != null)
                {
                    go.SetActive(false);
                }
                break;
        }

    }

    public void SetData()
    {
        // Cancels the previous pop-up's pending reveal and continue timers, so they cannot fire
        // during this one.
        StopAllCoroutines();
        mDic = MonoSingleton<ActivityOnlineCtl>.Instance.GetDataInTempListA();
        // The shadow sprite appears at once; the icon and name stay hidden until PanelHideFun.
        mIcon.Hide();
        RefreshUI();
    }

    private void RefreshUI()
    {
        // With an empty dictionary these defaults remain: key 0 is looked up and value -1 keeps
        // the "初级" label with empty suffixes.
        int key = 0;
        int value = -1;
        // Only the first entry in the dictionary's enumeration order is used per call.
        foreach(KeyValuePair<int,int> valuePair in mDic)
        {
            key = valuePair.Key;
            value = valuePair.Value;
            break;
        }
        string type = "初级";
        string iconType = string.Empty;
        string tyepName = string.Empty;
        // Example: value 1 gives the label "中级", shadow suffix "A" and icon suffix "B". Values
        // outside 0 to 2 keep "初级" with empty suffixes.
        switch(value)
        {
            case 0:
                type = "初级";
                iconType = "F";
                tyepName = "A";
                break;
            case 1:
                type = "中级";
                iconType = "A";
                tyepName = "B";
                break;
            case 2:
                type = "高级";
                iconType = "B";
                tyepName = "C";
                break;
        }
        mName.SetText(type + ConfigDataT<RCAchieveData>.dataMap[key].typeName);
        mName.Hide();
        mIconShadow.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(PATH, ConfigDataT<RCAchieveData>.dataMap[key].iconImg + iconType)));
        mIcon.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(PATH, ConfigDataT<RCAchieveData>.dataMap[key].iconImg + tyepName)));
        // Removes the shown entry so this dictionary does not offer it again.
        if(mDic.ContainsKey(key))
        {
            mDic.Remove(key);
        }
        StartCoroutine(DealyPlayEffect());
    }

    private IEnumerator DealyPlayEffect()
    {
        PlayEffect("EUI_AchiP_02");
        yield return new WaitForSeconds(0.9f);
        PanelHideFun();
        yield return new WaitForSeconds(1.2f);
        HideEffect("EUI_AchiP_02", 0f);

    }
    /// <summary>
    /// Stops pending coroutines so no SetData or Hide runs after the panel is hidden.
    /// </summary>
    protected override void OnHide()
    {
        base.OnHide();
        StopAllCoroutines();
    }

    private void ButtonClick(GameObject go)
    {
        if(go == mBtnClose.gameObject)
        {
            PanelHideFun();
        }
    }

    private void PanelHideFun()
    {
        mIcon.Show();
        mName.Show();
        StartCoroutine(DealyContinue());
    }
    /// <summary>
    /// The 1.5 s wait gives the revealed icon time on screen before the next pop-up or the hide.
    /// </summary>
    private IEnumerator DealyContinue()
    {
        yield return new WaitForSeconds(1.5f);
        if (MonoSingleton<ActivityOnlineCtl>.Instance.ListACount > 0)
        {
            SetData();
        }
        else
        {
            Hide();
        }
    }
}
