/*
 * Shows up to three achievement tips one after another. On show, a coroutine clones a hidden
 * template every 1.2 s, fills each clone from the next entry of the online activity controller's
 * list and animates it. After the last clone it calls the action given to SetAction once. Each tip
 * hides itself when its scale tween finishes, and hiding the host removes the dynamic elements and
 * stops the coroutine. Clear empties the controller's list.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UGUI;

public class UITitleTipInfo : UIElement {

    class TitleTip : UIElement
    {
        private UITweenScale mUIScle;
        private UITweenPosition mUIPos;
        private UIText mText;

        protected override void OnCreate()
        {
            mUIPos = transform.GetComponent<UITweenPosition>();
            mUIPos.enabled = false;
            mUIScle = transform.GetComponent<UITweenScale>();
            mUIScle.enabled = false;
            mUIScle.AddOnFinished(FinishEvent);

            mText = GetElement<UIText>("Text");
        }

        public void InitItem(Dictionary<int, int> dic)
        {
            // Only the first pair of the dictionary is read; an empty dictionary leaves aid 0 and
            // level -1.
            int aid = 0;
            int level = -1;
            foreach(KeyValuePair<int,int> kv in dic)
            {
                aid = kv.Key;
                level = kv.Value;
                break;
            }

            string rank=string.Empty;
            // Levels 0, 1 and 2 each pick one rank word, and any other level leaves the rank
            // empty.
            switch (level)
            {
                case 0:
                    rank = "初级";
                    break;
                case 1:
                    rank = "中级";
                    break;
                case 2:
                    rank = "高级";
                    break;
            }

            mText.SetText("成就" + rank + ConfigDataT<RCAchieveData>.dataMap[aid].typeName +"达成");
        }

        public void InitUIAni(bool onlyScale = true)
        {
            // With onlyScale a tip only scales; otherwise it scales and moves.
            if (onlyScale)
            {
                mUIPos.enabled = false;
                mUIScle.enabled = true;
                mUIScle.ResetToBeginning();
            }
            else
            {
                mUIScle.enabled = true;
                mUIScle.ResetToBeginning();
                mUIPos.enabled = true;
                mUIPos.ResetToBeginning();
            }
        }

        private void FinishEvent(UITweenerBase ui)
        {
            Hide();
        }
    }

    private GameObject mOriginObj;
    private Dictionary<int, int> mDic;
    private System.Action<bool> mAction;

    public UITitleTipInfo()
    {
    }

    protected override void OnCreate()
    {
        mOriginObj = transform.Find("TitleTip").gameObject;
        mOriginObj.SetActive(false);
    }

    public void SetAction(System.Action<bool> action)
    {
        mAction = action;
    }

    protected override void OnShow()
    {
        base.OnShow();
        StartCoroutine("DisplayTips"); 
    }

    private IEnumerator DisplayTips()
    {
        TitleTip go=null;
        // Max is the smaller of ListBCount and 3; for example, 5 entries give 3 tips, and 0
        // entries give none, so the action runs at once.
        int Max =MonoSingleton<ActivityOnlineCtl>.Instance.ListBCount<=3? MonoSingleton<ActivityOnlineCtl>.Instance.ListBCount:3;
        for (int i = 0; i < Max; i++)
        {
            // Clones are named TitleTip0, TitleTip1 and so on, and each is placed at the
            // template's position.
            go = AddElement<TitleTip>(mOriginObj, "TitleTip" + i);
            go.transform.localPosition = mOriginObj.transform.localPosition;
            go.InitItem(MonoSingleton<ActivityOnlineCtl>.Instance.GetDataInTempListB());
            // A single tip only scales, while a run of several also moves each tip.
            if (Max > 1)
            {
                go.InitUIAni(false);
            }
            else
            {
                go.InitUIAni(true);
            }
            go.Show();
            yield return new WaitForSeconds(1.2f);
        }
        if (mAction != null)
        {
            mAction(true);
            mAction = null;
        }
    }

    protected override void OnHide()
    {
        RemoveDynamicElements(true, 1);
        // Hiding partway through the run stops the coroutine, so the remaining tips are not shown
        // and the action is not called.
        StopAllCoroutines();
    }

    public void Clear()
    {
        MonoSingleton<ActivityOnlineCtl>.Instance.ClearListB();
    }
}
