/*
 * End-of-round result panel. OnCreate looks up its child elements once. Each OnShow takes the
 * player data into pd, renders the player's model and resets every label. It then counts the score
 * up with a tween; during the count, star and best-score actions are handed to the counter by
 * score. When the count finishes, DealyEnd may count the coin label up by the role's bonus before
 * End pays out and saves. OnHide stops pending coroutines and calls End, so a hide in the middle
 * of the sequence still pays once. SetPanelType must be called before showing, because the steps
 * branch on the stored type.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;

using UGUI;
using DG.Tweening;

public class RCVictoryPanel : UIBoxBase
{
    #region 内部参数定义
    //通用间隔时间
    private const float mCommonTime = 1f;
    //任务经营戳记间隔时间
    private const float mTaskPlusTime = 1f;
    private const float mMoodPlusTime = 1f;
    /// <summary>
    /// Length of the score count in Pass; the other types use half of it, 2 seconds.
    /// </summary>
    private const float mScoreTime = 4f;
    //延迟出现任务图片时间
    private const float mDealyTaskImgTime = 1f;
    //延迟开始
    private const float mDealyTaskCountTime = 1f;
    //延迟出现心情图片
    private const float mDealyMoodImgTime = 0.1f;
    //延迟跳数字
    private const float mDealyMoodCountTime = 1f;

    /// <summary>
    /// Resources path format; End fills it with a sprite name for the double-coin button.
    /// </summary>
    private const string VICPANEL = "Image/RCat/RCVictoryPanel/{0}";
    #endregion
    #region UI元素显示
    //重新开始
    private UIButton mBtnRestart;
    //主界面
    private UIButton mBtnMain;
    //关卡界面
    private UIButton mBtnLevel;
    //新增双倍金币按钮
    private UIButton DoubleGoldCoins;
    private UIText DoubleGoldCoinsNum;

    private UIImage mImgBtnLevel;
    //距离显示
    private UIText mDistance;
    //金币显示
    private UIText mCoin;
    private int coinNum;
    //钻石显示
    private UIText mDiamond;
    //状态加成
    private UIText mStatueBuf;
    //本局结束任务指标图片显示
    private UIImage mTaskImg;
    //心情图片显示
    private UIImage mMoodTip;

    private UIRawImage mRawImg;
    /// <summary>
    /// Created on first need in DisPlayRenderIdle and released and nulled in OnHide, so each show
    /// builds a fresh one.
    /// </summary>
    private RenderIdleUnit mIdleUnit = null;
    private int UseNum = 1;
    private readonly int VERSIONTYPE = SingletonNoMono<SystemCaller>.Instance.VersionType_Function();


    
    private RCPlayerData pd;
    private RCGuidePanel mGuidePanel;
    private SLGBase mSLGBase;

    /// <summary>
    /// Set through SetPanelType; OnShow, ScoreCount, CulculateStar and DisplayBtn all branch on it.
    /// </summary>
    private EVictoryType mEVictoryType;

    private GameObject mObjScore;
    private UIText mTxtScore;
    private UIText mTxtScoreBuf;
    private UIImage mImgBestScore;
    /// <summary>
    /// Value the score counter runs to and the value compared with pd.pBestScore; ResetUIInfo sets
    /// it to 0 at every show.
    /// </summary>
    private int mCulScore;
    private UITweenScale mUIScaleScore;
    private GameObject mObjScoreEft;

    //是否出现星星展示
    private GameObject mObjStarsParent;
    /// <summary>
    /// One image per child of Content/Stars; star k is shown through index k-1.
    /// </summary>
    private List<UIImage> mListImgStars = new List<UIImage>();

    //出现星星打标策略
    private Dictionary<int, Action<bool>> mDicStar = new Dictionary<int, Action<bool>>();

    private UIText mTxtBestScore;
    private UIImage mImgEndlessTag;

    private Transform mTransEffect;
    #endregion

    #region 基础方法

    /// <summary>
    /// Runs once. Each path must exist under the panel, or the lookups that chain further calls
    /// will throw.
    /// </summary>
    protected override void OnCreate()
    {
        mImgBtnLevel = GetElement<UIImage>("Content/Btns/BtnLevel/Image");

        mBtnRestart = GetElement<UIButton>("Content/Btns/BtnRestart");
        mBtnRestart.OnBindEventClick(OnButtonClick);
        //双倍按钮事件绑定
        DoubleGoldCoins = GetElement<UIButton>("DoubleGoldCoins");
        DoubleGoldCoins.OnBindEventClick(OnButtonClick);
        DoubleGoldCoinsNum = GetElement<UIText>("DoubleGoldCoins/Text");
        mBtnMain = GetElement<UIButton>("Content/Btns/BtnMain");
        mBtnMain.OnBindEventClick(OnButtonClick);
        mBtnLevel = GetElement<UIButton>("Content/Btns/BtnLevel");
        mBtnLevel.OnBindEventClick(OnButtonClick);
        mDistance = GetElement<UIText>("Content/Board/Grid/Distance/Text");
        mCoin = GetElement<UIText>("Content/Board/Grid/Share/Coin/Text");
        mDiamond = GetElement<UIText>("Content/Board/Grid/Share/Diamond/Text");
        mStatueBuf = GetElement<UIText>("MoodTip/StatueBuffer/Text");
        mTaskImg = GetElement<UIImage>("TaskImg");
        mRawImg = GetElement<UIRawImage>("Image");
        mMoodTip = GetElement<UIImage>("MoodTip");

        mObjScore = transform.Find("Content/Board/Grid/Score").gameObject;
        mTxtScore = GetElement<UIText>("Content/Board/Grid/Score/Text");
        mTxtScoreBuf = GetElement<UIText>("Content/Board/Grid/Score/Buffer");
        mImgBestScore = GetElement<UIImage>("Content/Board/Grid/Score/Tag");
        mUIScaleScore = mTxtScore.GetComponent<UITweenScale>();
        mObjScoreEft = mTxtScore.transform.GetChild(0).gameObject;
        mObjStarsParent = transform.Find("Content/Stars").gameObject;
        // The star children are addressed as "1" to N by position, so they must be named in that
        // order. Three children, for example, give Stars/1/Image, Stars/2/Image and Stars/3/Image.
        for (int i = 0, count = mObjStarsParent.transform.childCount; i < count; i++)
        {
            var img = GetElement<UIImage>("Content/Stars/" + (i + 1) + "/Image");
            mListImgStars.Add(img);
        }

        mTxtBestScore = GetElement<UIText>("Content/Board/Grid/BestScore/TxtBestScore");

        mImgEndlessTag = GetElement<UIImage>("Content/ImgEndlessTag");

        mTransEffect = transform.Find("Effect");
    }


    //渲染角色
    private void DisPlayRenderIdle()
    {
        if (mIdleUnit == null)
        {
            mIdleUnit = new RenderIdleUnit(mRawImg);
        }
        // Removes any idle models left from an earlier show before the current one is added.
        mIdleUnit.ClearIdles(-0.5f);

        //camera
        mIdleUnit.pRenderTexObj.pCameraOrthographicSize = 1.66f;

        //actor
        Animator animator = mIdleUnit.AddIdle(pd.pInGameModelName, new Vector3(0, -1.06f, 0));
        // Faces the model straight ahead before the victory animation trigger fires.
        mIdleUnit.pIdleTrans.localEulerAngles = Vector3.zero;
        animator.SetTrigger("VictoryTrigger");
    }

    /// <summary>
    /// Must run before Show, because OnShow reads the type at once.
    /// </summary>
    public void SetPanelType(EVictoryType type)
    {
        mEVictoryType = type;
    }

    /// <summary>
    /// Needs pd already set by OnShow, and a tool config entry for SEHGameData.Instance.Toolid, or
    /// the dataMap lookup throws.
    /// </summary>
    private void ResetUIInfo()
    {
        mTaskImg.Hide();
        mMoodTip.Hide();
        mTxtScore.SetText("0");
        mDiamond.SetText("0");

        mDistance.SetText("0");
        mCoin.SetText("0");

        mObjScore.SetActive(false);
        mImgBestScore.Hide();
        mCulScore = 0;
        mTxtScore.SetText("0");
        // Multiplier label; for example, a buffer score of 1 and a tool score of 2 show "X3".
        mTxtScoreBuf.SetText("X" + (pd.pBufferScore + ConfigDataT<RCToolData>.dataMap[SEHGameData.Instance.Toolid].Score));
        ResetOrPlayScoreEft(false);

        mObjStarsParent.SetActive(false);
        // Clearing here keeps thresholds from a previous show out of the dictionary, since
        // CulculateStar uses Add, which throws on a repeated key.
        mDicStar.Clear();
        foreach (var temp in mListImgStars)
        {
            temp.Hide();
        }

        mTxtBestScore.transform.parent.gameObject.SetActive(false);

        mImgEndlessTag.Hide();

        for (int i = 0, count = mTransEffect.childCount; i < count; i++)
        {
            mTransEffect.GetChild(i).gameObject.SetActive(false);
        }
        // Leaves both guide flags off while the result is on screen.
        SingletonNoMono<RCGuideManager>.Instance.pIsInVerticalGuide = false;
        SingletonNoMono<RCGuideManager>.Instance.pIsForbiddenAction = false;
    }

    /// <summary>
    /// Both branches leave the effect child inactive; the flag only decides whether the scale tween
    /// restarts or is disabled.
    /// </summary>
    private void ResetOrPlayScoreEft(bool isPlay = true)
    {
        if (isPlay)
        {
            mUIScaleScore.enabled = true;
            mUIScaleScore.ResetToBeginning();
            mObjScoreEft.SetActive(false);
        }
        else
        {
            mUIScaleScore.enabled = false;
            mObjScoreEft.SetActive(false);
        }
    }

    protected override void OnShow()
    {
        base.OnShow();
        DoubleGoldCoins.Hide();
        UseNum = 1;
        SEHAudioManager.Instance.StopBackground();
        SEHAudioManager.Instance.PlayAudio("Background1", true,false, AudioType.BgMusic);
        // pd must be assigned before DisPlayRenderIdle and ResetUIInfo, since both read it.
        pd = RCPlayerData.Instance;
        pd.pIsVictoryflag = true;
        DisPlayRenderIdle();
        // The reset must come before NormalNumCount, which fills mDicStar and starts the counter.
        ResetUIInfo();
        NormalNumCount();
        LoadShow();
        // Runs after the star calculation, so in Pass the pLevelAward it writes replaces the value
        // CulculateStar stored.
        DisplayBtn();
        
        List<int> gifListIds = new List<int> { 212 };
        UIManager.Instance.GiftClickList(gifListIds, null);

        // The best distance is taken from the label, which ResetUIInfo has just set.
        pd.pBestDistance = int.Parse(mDistance.GetText());
        // This runs right after the count has started, so the threshold setup in ScoreCount
        // compared against the previous best.
        if (mCulScore > pd.pBestScore)
        {
            pd.pBestScore = mCulScore;
            if (mEVictoryType == EVictoryType.Endless)
            {
                mImgEndlessTag.Show();
                SEHAudioManager.Instance.PlayAudio("win", false,true,AudioType.Sound);
            }
            else if (mEVictoryType == EVictoryType.Pass)
            {
                mImgBestScore.Show();
            }
        }
        else
        {
            if (mEVictoryType == EVictoryType.Endless)
            {
                mTxtBestScore.SetText(pd.pBestScore.ToString());
                mTxtBestScore.transform.parent.gameObject.SetActive(true);
            }
        }

    }

    /// <summary>
    /// Releases characters, reloads scene sections and preloads resources and UI while the result
    /// is on screen.
    /// </summary>
    private void LoadShow()
    {
        SEHCharacterManager.Instance.Release();
        SceneSectionManager.Instance.Reload();
        SEHCharacterManager.Instance.AdvanceResLoad();
        SingletonNoMono<RCUILogic>.Instance.PreLoadUIAgain();
    }

    private void NormalNumCount()
    {
        mDiamond.SetText("0");
        ScoreCount();
    }


    /// <summary>
    /// Pass only. Thresholds come from the level's pScore map, or from level 1's when the current
    /// level has no entry. Each entry whose score is at most mCulScore sets Maxstar to its key, so
    /// the last qualifying entry in enumeration order wins. For example, with {1:100, 2:200, 3:300}
    /// and a score of 250, Maxstar becomes 2 and mDicStar gets 100 and 200.
    /// </summary>
    private void CulculateStar()
    {
        //“挑战成功”时，计算相应的星星
        if (mEVictoryType == EVictoryType.Pass)
        {
            Dictionary<int, int> roleTempDic;
            int Maxstar = 0;//获得的星星

            if (ConfigDataT<RCLevelData>.dataMap.ContainsKey(pd.pCurSelectLevel))
            {
                
                roleTempDic = ConfigDataT<RCLevelData>.dataMap[pd.pCurSelectLevel].pScore;
            }
            else
            {
                roleTempDic = ConfigDataT<RCLevelData>.dataMap[1].pScore;
            }

            foreach (KeyValuePair<int, int> item in roleTempDic)
            {
                if (mCulScore >= item.Value)
                {
                    Maxstar = item.Key;

                    pd.pLevelAward = Maxstar;
                    // When this holds, StarNum gains Maxstar once per qualifying entry; in the
                    // example above it gains 1 and then 2, so 3 in all.
                    if (pd.pCurSelectLevel - pd.pGameCount == 1)//最高关减去闯进去的关卡
                    {
                        pd.StarNum = pd.StarNum + Maxstar;
                    }
                    // The lambda captures a copy, so each action shows its own star instead of the
                    // last Maxstar. A key of 0, or one larger than the star count, would index
                    // outside mListImgStars.
                    int tempStar = Maxstar;

                    int score = item.Value;

                  

                    Action<bool> action = (flag) =>
                    {
                        mListImgStars[tempStar - 1].Show();
                        SEHAudioManager.Instance.PlayAudio("Star",false,true,AudioType.Sound);
                        ResetOrPlayScoreEft();
                    };
                    // Two entries with the same score value would make Add throw.
                    mDicStar.Add(score, action);
                }
            }


            #region 最高星级显示
            //累计星星的相关信息
            int starNum = 0;
            int tempRank = 0;
            pd.GetLevelUnLock(pd.pCurSelectLevel, out starNum, out tempRank);
            // When no threshold is reached, Maxstar stays 0 and pLevelAward keeps its earlier
            // value.
            pd.SetLevelUnLock(pd.pCurSelectLevel, Maxstar, tempRank);//获取该关卡上次解锁的难度：在上次解锁难度上进行比对，Maxstar:通过本次获取的难度结算-哪次较大显示哪次； tempRank:获取最高分数星级
            // Only the gain over the stored star count is added. For example, at level 3 with 1
            // stored and Maxstar 2, pLevelStars and LevelStar[3] rise by 1 and pStrNewLevelStars
            // becomes "3|1".
            if (Maxstar > starNum)
            {
                int temp = Maxstar - starNum;
                pd.pLevelStars = pd.pLevelStars + temp;
                pd.LevelStar[pd.pCurSelectLevel] = pd.LevelStar[pd.pCurSelectLevel] + temp;
                pd.pStrNewLevelStars = pd.pCurSelectLevel + "|" + temp;
            }
            // At levels 4, 9, 14 and 19, the next unlock needs StarNum above the level's
            // PassstarNum, and StarNum is then reset to 0. Levels 5, 10, 15 and 20 need stars
            // already on that level, and every other level unlocks directly.
            if(pd.pCurSelectLevel == 4 || pd.pCurSelectLevel == 9 || pd.pCurSelectLevel == 14 || pd.pCurSelectLevel == 19)//大关卡
            {
                if (ConfigDataT<RCLevelData>.dataMap[pd.pCurSelectLevel].PassstarNum < pd.StarNum)//根据之前四个关卡管理的星级与从第1关到现在的总星级数进行比对，看是否可解锁大关
                {

                    setLevel(Maxstar, pd.pLevelAward);
                    MainStarNum();

                }
            }
            else if (pd.pCurSelectLevel != 5 && pd.pCurSelectLevel != 10 && pd.pCurSelectLevel != 15 && pd.pCurSelectLevel != 20)
            {

                //h正常解锁小难度逻辑
               
                setLevel(Maxstar, pd.pLevelAward);
            }
            else if(pd.pCurSelectLevel == 5 || pd.pCurSelectLevel == 10 || pd.pCurSelectLevel == 15|| pd.pCurSelectLevel == 20)
            {

                if (pd.LevelStar[pd.pCurSelectLevel] > 0)//在进入第5.10.15.20 关卡时，看之前是否获得某大关卡的星级（即管理条件）
                {
                    setLevel(Maxstar, pd.pLevelAward);
                    
                }
            }
            #endregion
        }
    }
    private void MainStarNum()
    {
        //重置星星为0
        pd.StarNum = 0;
    }
    /// <summary>
    /// Here rank is Maxstar and starNum is pd.pLevelAward. The star gain is applied as in
    /// CulculateStar, then the next level is unlocked and pGameCount raised.
    /// </summary>
    private void setLevel(int rank,int starNum)
    {
        
        //累计星星的相关信息
        int starNumFree = 0;
        int tempRank = 0;
        pd.GetLevelUnLock(pd.pCurSelectLevel, out starNumFree, out tempRank);
        pd.SetLevelUnLock(pd.pCurSelectLevel, rank, tempRank);
        pd.newGetLevelUnLock(pd.pCurSelectLevel);//通过当前关卡解锁难度，获得前难度解锁的最大难度
        if (rank > starNumFree)
        {
            int temp = rank - starNumFree;
            pd.pLevelStars = pd.pLevelStars + temp;
            pd.LevelStar[pd.pCurSelectLevel] = pd.LevelStar[pd.pCurSelectLevel] + temp;
            pd.pStrNewLevelStars = pd.pCurSelectLevel + "|" + temp;
        }

        // The next level is added with zeros only below level 20 and only when the award is
        // positive.
        if (pd.pCurSelectLevel < 20 && starNum > 0)
        {
            //解锁下一关
            pd.SetLevelUnLock(pd.pCurSelectLevel + 1, 0, 0);//将关卡解锁表中放入下一级关卡条目;第二个为0，表示该关卡的解锁难度为0，第一个参数表示显示图片
            pd.GetLevelUnLock(pd.pCurSelectLevel + 1, out starNumFree, out tempRank);
        }
        // pGameCount only rises; for example, 3 becomes 5 after level 5, but 7 stays 7.
        if (RCPlayerData.Instance.pGameCount <= pd.pCurSelectLevel)
        {
            RCPlayerData.Instance.pGameCount = pd.pCurSelectLevel;
        }
    }

    /// <summary>
    /// The counter runs unless the round is a Fail with the guide unfinished; that case goes
    /// straight to FinishUIEvent with no count.
    /// </summary>
    private void ScoreCount()
    {
        if (mEVictoryType != EVictoryType.Fail || pd.pIsFinishGuide)
        {
            SEHAudioManager.Instance.PlayAudio("grade", true,false, AudioType.Sound);
            SEHAudioManager.Instance.SetAudioPitch("grade",2.5f);

            mObjScore.SetActive(true);

            CulculateStar();

           
            // In Pass the count takes 4 seconds, otherwise 2, and it ends at mCulScore.
            var uiTweenNumberCounter = UITweenNumberCounter.Begin(mTxtScore.gameObject, (mEVictoryType == EVictoryType.Pass) ? mScoreTime : mScoreTime / 2, (uint)mCulScore);

            if (mEVictoryType == EVictoryType.Pass)
            {
                mObjStarsParent.SetActive(true);
            }

           

            if (mDicStar.Count > 0)
            {
                uiTweenNumberCounter.SetIntervalAction(mDicStar);
            }

            // Endless with a new best adds one action at the old best score that shows the best
            // tag and restarts the scale tween.
            if (mCulScore > pd.pBestScore && mEVictoryType == EVictoryType.Endless)
            {
                Dictionary<int, Action<bool>> dicBestScore = new Dictionary<int, Action<bool>>();
                dicBestScore.Add(pd.pBestScore, (flag) =>
                {
                    mImgBestScore.Show();

                    mUIScaleScore.enabled = true;
                    mUIScaleScore.ResetToBeginning();
                });
                uiTweenNumberCounter.SetIntervalAction(dicBestScore);
            }

            // ScoreEvent runs when the count finishes and continues the sequence.
            uiTweenNumberCounter.AddOnFinished(ScoreEvent);
        }
        else
        {
            FinishUIEvent();
        }
    }


    private void ScoreEvent(UITweenerBase ui)
    {
        // Removing the handlers keeps this from running again on the same tween.
        ui.RemoveAllOnFinished();

        SEHAudioManager.Instance.StopAudio("grade");

        // Repeats the best-score comparison made in OnShow, using pBestScore as it now stands.
        if (mCulScore > pd.pBestScore)
        {
            pd.pBestScore = mCulScore;
            if (mEVictoryType == EVictoryType.Endless)
            {
                mImgEndlessTag.Show();
                SEHAudioManager.Instance.PlayAudio("win", false, true, AudioType.Sound);
            }
            else if (mEVictoryType == EVictoryType.Pass)
            {
                mImgBestScore.Show();
            }
        }
        else
        {
            if (mEVictoryType == EVictoryType.Endless)
            {
                mTxtBestScore.SetText(pd.pBestScore.ToString());
                mTxtBestScore.transform.parent.gameObject.SetActive(true);
            }
        }

        FinishUIEvent();
    }

    private void FinishUIEvent()
    {
        if (int.Parse(mDistance.GetText()) > pd.pBestDistance)
        {
        }

        if (false/*当天第一次结算*/)
        {
            StartCoroutine(DealyEnd(3.2f));
        }
        else
        {
            // DealyEnd is a coroutine; it stops the count audio at once and runs the rest after
            // its wait, on a later frame.
            StartCoroutine(DealyEnd(0f));
        }
    }

    private IEnumerator DealyCount1()
    {
        yield return new WaitForSeconds(mDealyTaskImgTime);
        mTaskImg.Show();
        
        yield return new WaitForSeconds(mTaskPlusTime);
    }

    private IEnumerator DealyCount2()
    {
        yield return new WaitForSeconds(mDealyTaskImgTime);
        mTaskImg.Show();
        yield return new WaitForSeconds(mTaskPlusTime);
    }

    private IEnumerator DealyEnd(float time)
    {
        SEHAudioManager.Instance.StopAudio("grade");
        yield return new WaitForSeconds(time);
       
            // Only roles whose config bufferType is 1 get the bonus step, and both lookups need an
            // entry for pInGameModelName.
            if (ConfigDataT<RCRoleInfoData>.dataMap[pd.pInGameModelName].bufferType == 1)
            {
                mMoodTip.Show();
                var bufVal = ConfigDataT<RCRoleInfoData>.dataMap[pd.pInGameModelName].rankBuffer[pd.GetRoleLevel(pd.pInGameModelName)];
                // The bonus is indexed by the role's level; for example, a value of 0.5 shows
                // "+50%".
                mStatueBuf.SetText("+" + bufVal * 100 + "%");
                yield return new WaitForSeconds(mDealyTaskCountTime/2);
                // The coin label is raised by the bonus and rounded up; for example, 15 coins with
                // 0.5 become CeilToInt(22.5), which is 23.
                var coin = Mathf.CeilToInt(int.Parse(mCoin.GetText()) * (bufVal + 1));
                var tempCoinBuf = UITweenNumberCounter.Begin(mCoin.gameObject, mMoodPlusTime, (uint)coin);
                tempCoinBuf.AddOnFinished(RoleBufferEvent);

                SEHAudioManager.Instance.PlayAudio("grade", true,false, AudioType.Sound);
                SEHAudioManager.Instance.SetAudioPitch("grade", 2.5f);
            }
            else
            {
                End();
            }
    }

    /// <summary>
    /// Runs when the coin count finishes; the handlers are removed before End.
    /// </summary>
    private void RoleBufferEvent(UITweenerBase ui)
    {
        ui.RemoveAllOnFinished();
        End();
    }


    /// <summary>
    /// Runs once per show, either directly, after the bonus count, or at the hide when a button cut
    /// the count short. The amounts are parsed from the labels, so the coins paid already include
    /// the bonus. The save comes after the trial role is restored, so both are stored together.
    /// The double-coins button, hidden at each show and shown here, marks that it has run.
    /// </summary>
    private void End()
    {
        if (DoubleGoldCoins.pIsShow)
        {
            return;
        }
        DoubleGoldCoins.Show();
        SEHAudioManager.Instance.StopAudio("grade");
        DoubleGoldCoins.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(VICPANEL, "jbsl")));
        pd.AddAll((int)EGlobalPropID.Coin, int.Parse(mCoin.GetText()));
        pd.AddAll((int)EGlobalPropID.Diamond, int.Parse(mDiamond.GetText()));
        CloseTrialRole();
        pd.Save();
    }

    private void DisplayOfficial()
    {
        // Reads bit 1 of the control value; for example, 2 gives (2>>1)&1 = 1, so the panel is
        // shown if WeChatGift is 0.
        var num = (SingletonNoMono<SystemCaller>.Instance.OfficialAccount_Control() >> 1) & 1;
        if (num == 1 && RCPlayerData.Instance.WeChatGift == 0)
        {
            var xcofficial = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<XCOfficialPanel>();
            if (xcofficial != null)
            {
                xcofficial.Show();
            }
        }
    }

    /// <summary>
    /// A hide before End pays out and saves here; stopping coroutines keeps a pending DealyEnd from
    /// running after the panel is hidden. The render unit is dropped so the next show builds a new one.
    /// </summary>
    protected override void OnHide()
    {
        base.OnHide();
        StopAllCoroutines();
        End();
        if (mIdleUnit != null)
        {
            mIdleUnit.ReleaseSourse();
            mIdleUnit = null;
        }
        // Undoes the flag that OnShow set.
        pd.pIsVictoryflag = false;
    }

    protected override void OnButtonClick(GameObject go)
    {
        if (go == mBtnMain.gameObject)
        {
            CommonBack();
       
        }
        else if (go == mBtnLevel.gameObject)
        {
            CommonBack();

        }
        else if (go == mBtnRestart.gameObject)
        {
            // When pIsFirstEndless is false, the restart always runs level 99. Otherwise level 99
            // becomes 0 before starting, and any other level restarts as it is.
            if (!pd.pIsFirstEndless)
            {
                pd.pCurSelectLevel = 99;
                CommonBack();
                var mainPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<RCMainPanel>();
                if (mainPanel != null)
                {
                    SceneSectionManager.Instance.StartGamePre(RCPlayerData.Instance.pCurSelectLevel);
                    mainPanel.BtnStart_Func();
                }
            }
            else 
            {
                if(pd.pCurSelectLevel == 99)
                {
                    pd.pCurSelectLevel = 0;
                }
                CommonBack();
                var mainPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<RCMainPanel>();
                if (mainPanel != null)
                {
                    SceneSectionManager.Instance.StartGamePre(RCPlayerData.Instance.pCurSelectLevel);
                    mainPanel.BtnStart_Func();
                }
            }
        }

       else if (go == DoubleGoldCoins.gameObject)
        {
        }
    }

    /// <summary>
    /// Hides this panel before showing the main UI, so the payout in OnHide comes before any new
    /// game starts.
    /// </summary>
    private void CommonBack()
    {
        Hide();
        SingletonNoMono<RCUILogic>.Instance.DisplayUI();
    }

    //控制按钮显示
    private void DisplayBtn()
    {
        //胜利    按钮不变，奖励按钮显示
        //失败    按钮不变，奖励按钮隐藏
        //无限    按钮不变，奖励按钮隐藏
        switch (mEVictoryType)
        {
            case EVictoryType.Endless:
                mBtnMain.Show();
                mBtnLevel.Hide();
                mBtnRestart.Show();
                break;
            case EVictoryType.Fail:
                // The type is always Fail here, so only pIsFirstEndless decides: true shows Level
                // and Restart, false shows Main and Restart.
                if (mEVictoryType != EVictoryType.Endless && pd.pIsFirstEndless)
                {
                    mBtnMain.Hide();
                    mBtnLevel.Show();
                    mBtnRestart.Show();
                }
                else
                {
                    mBtnMain.Show();
                    mBtnLevel.Hide();
                    mBtnRestart.Show();
                }
                break;
            case EVictoryType.Pass:
                mBtnLevel.Show();
                mBtnMain.Hide();
                // Pass leaves Restart's visibility as it was.
                pd.pLevelAward = pd.pCurSelectLevel + 1;
                break;
        }

    }

    #endregion

    //关闭试用角色
    private void CloseTrialRole()
    {
        if (pd.pLastGameModelName == 0)
        {
            return;
        }
        DisplayTrialInfo();
    }

    //重置为试用角色
    private void ResetGameRole()
    {
        // A pLastGameModelName of 0 means no trial role is active.
        if (pd.pLastGameModelName == 0)
        {
            return;
        }
        int num = 0, id = 0;
        pd.GetLevelUnLock(pd.pCurSelectLevel, out num, out id);
        // Keeps the level's star count and sets the second value to 1.
        pd.SetLevelUnLock(pd.pCurSelectLevel, num, 1);
        pd.SetRoleLevel(pd.pInGameModelName, 1);
        // Sets the trial role back to level 1, restores the previous role and clears the marker
        // before saving.
        pd.pInGameModelName = pd.pLastGameModelName;
        pd.pLastGameModelName = 0;
        pd.Save();
    }


    //展示之前试用信息
    private void DisplayTrialInfo()
    {
        ResetGameRole();
    }

    //确认该角色
    private void OnTrialConfirm(int id)
    {
        // Leaves the result screen, then has the main panel jump to the chosen role.
        CommonBack();
        var main = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<RCMainPanel>();
        if (main != null)
        {
            main.JumpToTrialRole(id);
        }
    }


    #region 动效控制方法
    public void PlayEffect(string name)
    {
        GameObject obj = null;

        switch (name)
        {
            case "EUI_VicP_01":
            case "EUI_VicP_02":
                break;

        }
    }


    private void CommonPlayEffect(string name, ref GameObject go)
    {
        go = mTransEffect.Find(name).gameObject;
        if (go != null)
        {
            // Turning the object off and on makes Unity call OnDisable and then OnEnable,
            // restarting an effect that is already active.
            go.SetActive(false);
            go.SetActive(true);
        }
    }

    public void HideEffect(string name, float hideTime)
    {
        StartCoroutine(DealyHideEffect(name, hideTime));
    }

    private IEnumerator DealyHideEffect(string name, float hideTime)
    {
        yield return new WaitForSeconds(hideTime);
    }

    private void CommonHideEffect(string name)
    {
        // Hides the named child of the Effect node.
        var effect = mTransEffect.Find(name).gameObject;
        if (effect != null)
        {
            effect.SetActive(false);
        }
    }

    #endregion
}
