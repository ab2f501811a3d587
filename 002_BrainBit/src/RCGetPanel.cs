/*
 * Reward popup. SetStateData takes a GetPropContextInfo, picks the title art and clones one item
 * row per dictionary entry from a hidden template. While shown it plays a sound and pauses the
 * game in "GameScreen" or when pIsGame is set. If automaticHideTime is non-zero, it closes after
 * that many seconds of unscaled time. Hiding removes the clones, invokes the info's action once
 * with true and resumes the game. The Sure button calls the listener's onFinish before hiding.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using JsonFx.Json;

public class RCGetPanel : UIBoxBase
{
    private const string PATH = "Image/RCat/RCGetPanel/";
    private UIImage mTitleImg;
    private GameObject mPropContent;
    private GameObject mOrginProp;
    private UIButton mBtnSure;
    private List<UIImageTextDot> mImgTextList = new List<UIImageTextDot>();
    private GetPropContextInfo mGetPropContextInfo;
    public int automaticHideTime = 2;
    public Timer panelHideTimer;


    protected override void OnCreate()
    {
        mTitleImg = GetElement<UIImage>("Content/Title");
        mPropContent = transform.Find("Content/Item").gameObject;
        mOrginProp = mPropContent.transform.Find("1").gameObject;
        // The template row stays hidden; only its clones are shown.
        mOrginProp.gameObject.SetActive(false);
        mBtnSure = GetElement<UIButton>("Content/BtnSure");
        mBtnSure.OnBindEventClick(OnButtonClick);
    }

    public override void SetStateData(object data, UIBoxBase prePanel = null)
    {
        mGetPropContextInfo = data as GetPropContextInfo;
        // Data that is not a GetPropContextInfo leaves the panel unchanged.
        if (mGetPropContextInfo == null) { return; }
        if (mGetPropContextInfo.ImgName == "hdjl")           //获得道具资源
        {
            mTitleImg.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format("Image/RCat/RCGetPanel/{0}", "hdjl")));
        }
        else
        {
            mTitleImg.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format("Image/RCat/RCGetPanel/{0}", "gmcg")));
        }
        Dictionary<int, int> cell = mGetPropContextInfo.dictionary;
        int index = 0;
        // Rows are filled by position, which lines up because OnHide empties mImgTextList before
        // the next fill. Each row gets the entry's key as prop id and its value as text, so a
        // value of 100 shows "100".
        foreach (KeyValuePair<int,int> key in cell)
        {
            mImgTextList.Add(AddElement<UIImageTextDot>(mOrginProp, string.Format("ContextInfo{0}", index)));
            mImgTextList[index].gameObject.SetActive(true);
            mImgTextList[index].refresh(PATH, key.Key, key.Value.ToString(), true, this);
            index ++;
        }
        
    }

    protected override void OnShow()
    {
        base.OnShow();

        SEHAudioManager.Instance.PlayAudio("GetReward");             //播放获得皮肤音效

        if (automaticHideTime != 0)
        {
            // The timer is ticked from Update with unscaled time, so it still counts while the
            // game is paused.
            panelHideTimer = Timer.CreateTimer(automaticHideTime, panelHideAction);
            panelHideTimer.Start();
        }

        if (Application.loadedLevelName == "GameScreen" || MonoSingleton<ActivityOnlineCtl>.Instance.pIsGame)
        {
            TimeManager.Instance.GamePause();
        }
    }

    protected override void OnHide()
    {
        RemoveDynamicElements();
        if (mImgTextList != null)
        {
            mImgTextList.Clear();
        }
        // The action is nulled after its call, so it runs only once.
        if (mGetPropContextInfo.action != null)
        {
            mGetPropContextInfo.action(true);
            mGetPropContextInfo.action = null;
        }
        mGetPropContextInfo = null;
        TimeManager.Instance.GameResumeSpecial();
    }

    void Update()
    {
        if (automaticHideTime != 0)
        {
            panelHideTimer.Update(Time.unscaledDeltaTime);
        }
       
    }

    void panelHideAction(ParamTable pd)
    {
        // The timer is stopped and destroyed before hiding, and a new one is created on the next
        // show.
        panelHideTimer.Stop();
        panelHideTimer.Destroy();
        Hide();
    }

    protected override void OnButtonClick(GameObject go)
    {
        if (go == mBtnSure.gameObject)
        {
            if (mGetPropContextInfo != null && mGetPropContextInfo.mListener != null)
            {
                mGetPropContextInfo.mListener.onFinish();
            }
            Hide();
        }
    }
}
