/*
 * Runs a loading screen: it finds its progress bar, percentage text, tip text and logo when
 * created, and builds a list of tip keys from the loaded tip config. Each time it is shown, it
 * resets progress to zero, clears the tip and starts a coroutine that shows a random tip at
 * intervals. While loading, callers push progress through SetLoadingPercentage on a 0–100 scale.
 * Every frame the logo sprite is chosen from a system value. Hiding the panel starts the character
 * manager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using SEGBase;
using SEGBaseLib;
using Random = UnityEngine.Random;

public class CJLoadingPanel : UIBoxBase
{
    UIImage mImgProgress;

    private float               processNum;                                   
    private Text                textProcess;                                  
    private GameObject        objPlane;

    private UIText mDetail;
    private UIText mTip;

    const string                LOADINGPATH = "Image/RCat/LoadingPanel/{0}";

    RCPlayerData pd;

    UIImage mTaskImage1;
    UIImage mTaskLockImage1;
    UIImage mTaskImage2;
    UIImage mTaskLockImage2;
    UIImage mLogoImage;
    UIImage mBollImg;
    UIImage mBG2;

    UIImage banhao;

    List< Sprite > mBollImgList;

    public List<string> pLoadTipList;
    Dictionary<string, LoadTipData> LoadTipEditor;
    protected override void OnCreate()
    {
        base.OnCreate();
        banhao = GetElement<UIImage>("banhao");
        mImgProgress = GetElement<UIImage>("BottomProgress/Sliding Area/Progress");
        textProcess = transform.Find("BottomProgress/TextNum").GetComponent<Text>();
        textProcess.text = "0%";

        mDetail = GetElement<UIText>("Detail");
        mTip = GetElement<UIText>("Tip");

        // pLoadTipList holds this dictionary's keys, so DisplayTip can pick a key by index and
        // look its tip up here.
        LoadTipEditor = CfgCollectorManager.Instance.pLoadTipEditor;
        pLoadTipList = new List<string>(LoadTipEditor.Keys);

        
        mLogoImage = GetElement< UIImage >( "logo" );
        mBG2 = GetElement<UIImage>("bg2");
        pd = RCPlayerData.Instance;
    }

    IEnumerator DisplayAni()
    {
        yield return new WaitForEndOfFrame();

        for (int j = 0; j < 1000; j++)
        {
            yield return new WaitForEndOfFrame();

            for (int i = 0; i < mBollImgList.Count; i++)
            {
                yield return new WaitForEndOfFrame();
                yield return new WaitForEndOfFrame();
                yield return new WaitForEndOfFrame();


                mBollImg.SetSprit(mBollImgList[i]);
            }
        }
    }

    IEnumerator DisplayTip()
    {
        yield return new WaitForSeconds(0.01f);
        for (int j = 0; j < 1000; j++)
        {
            // Picks a key index at random from the tip list, so the same tip can come up twice in
            // a row.
            int Id = RandomHelper.GetRandom(0, pLoadTipList.Count - 1);
            mTip.SetText(LoadTipEditor[pLoadTipList[Id]].Tip);
            // With 1000 passes at 1.4 seconds each, tips keep changing for about 23 minutes and
            // then the last one stays.
            yield return new WaitForSeconds(1.40f);
        }
    }

    void Update()
    {
        // Runs every frame and sets the logo sprite again each time. For any value other than 0 or
        // 1, the logo keeps whatever sprite it already had.
        if (SystemCaller.Instance.V_Image_Function() == 0)
        {
            mLogoImage.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(LOADINGPATH, "LOGO")));
        }
        else if (SystemCaller.Instance.V_Image_Function() == 1)
        {
            mLogoImage.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(LOADINGPATH, "LOGO1")));
        }
            
    }

    protected override void OnShow()
    {
        base.OnShow();
        // Clears the fill and the counter state from the previous showing, so a reused panel
        // starts again at 0.
        processNum = 0f;
        mImgProgress.image.fillAmount = 0f;
        mTip.SetText(string.Empty);
        // A new tip coroutine starts on every show.
        StartCoroutine(DisplayTip());
        mBG2.Show();
        mLogoImage.gameObject.SetActive(true);

        SystemCaller.Instance.OnEvent("loadingpanel", "0", "0");
    }
    protected override void OnHide()
    {
        base.OnHide();

        SEHCharacterManager.Instance.Start();


    }
    /// <summary>
    /// Expects a value from 0 to 100. For example, 45.7 gives fillAmount 0.457 and the text "45%",
    /// because the int cast truncates.
    /// </summary>
    public void SetLoadingPercentage(float process)
    {
        processNum = process * 0.01f;
        mImgProgress.image.fillAmount = processNum;
        textProcess.text = (int)process + "%";
    }
}
