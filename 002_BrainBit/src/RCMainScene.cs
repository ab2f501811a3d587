/*
 * Owns the 3D side of the main menu. Reset places the scene camera and creates a role manager at a
 * fixed spot. OnShow activates the saved role and OnHide destroys the manager again, so Reset must
 * run before each show. PlayEffect plays the start transition and ends by switching to the game
 * state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RCMainScene : UIBoxBase
{
    private GameObject mRolePoint; //娃娃皮肤的ROLE的点点运动代替

    private CJRoleManage mRoleManager;

    private Transform mEffectTrans;

    private GameObject mObjMainSky;

    /// <summary>
    /// Read once when the page object is created.
    /// </summary>
    private readonly int VERSIONTYPE = SingletonNoMono<SystemCaller>.Instance.VersionType_Function();

    /// 角色管理脚本
    public CJRoleManage pRoleManager { get { return mRoleManager; } }
    protected override void OnCreate()
    {
        var bg = GetElement<UIImage>("BG");
        bg.Hide();
        mEffectTrans = transform.Find("Effect");
    }

    /// <summary>
    /// Uses mRoleManager directly, so it throws unless Reset has created one since the last OnHide.
    /// </summary>
    protected override void OnShow()
    {
        base.OnShow();

        StopAllCoroutines();

        mRoleManager.ActiveModel(RCPlayerData.Instance.pInGameModelName.ToString());

      ActivityOnlineCtl.Instance.pIsGame = false;
    }

    /// <summary>
    /// Puts the camera parent back to the position, rotation and field of view stored in
    /// MainSceneDef. It creates a role manager only when none exists, so repeated calls keep the
    /// current one.
    /// </summary>
    public void Reset()
    {
        GameObject mainCameraParent = UISceneCameraManager.Instance.pCameraParent.gameObject;

        mainCameraParent.transform.localPosition = SingletonNoMono<MainSceneDef>.Instance.pCameraParentPosition;

        mainCameraParent.transform.localEulerAngles = SingletonNoMono<MainSceneDef>.Instance.pCameraParentRotation;
        mainCameraParent.transform.localScale = Vector3.one;

        UISceneCameraManager.Instance.pCamera.fieldOfView = SingletonNoMono<MainSceneDef>.Instance.pCameraMainView;

        if (mRoleManager == null)
        {
            GameObject go = new GameObject("CJRoleManager");

            go.transform.localPosition = new Vector3(0, 0, -9.45f);
            go.transform.localEulerAngles = new Vector3(0, 180, 0);
            go.transform.localScale = Vector3.one;
            mRoleManager = go.AddComponent<CJRoleManage>();
            mRoleManager.Init();
            mRoleManager.HideAllModel();
            go.transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// Destroys the role manager and sets it to null, so RCMainPanel's copy is no longer valid
    /// after this page hides.
    /// </summary>
    protected override void OnHide()
    {
        base.OnHide();
        mRoleManager.Destroy();
        Destroy(mRoleManager.gameObject);
        mRoleManager = null;
        StopAllCoroutines();

        if (mObjMainSky != null)
        {
            Destroy(mObjMainSky);
        }
    }

    /// <summary>
    /// Only "EUI_00_06" does anything; other names are ignored.
    /// </summary>
    public void PlayEffect(string name)
    {
        if (mEffectTrans == null)
        {
            return;
        }

        GameObject effect = null;
        switch (name)
        {
            case "EUI_00_06":
                effect = mEffectTrans.Find(name).gameObject;
                if (effect != null)
                {
                    effect.SetActive(true);
                }
                StartCoroutine(Dealy());
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Timeline from the call: at 0.5 s the models are hidden, the camera released and game music
    /// started. At 0.7 s the effect is scheduled to hide 0.5 s later and the game state is entered.
    /// </summary>
    private IEnumerator Dealy()
    {
        yield return new WaitForSeconds(0.5f);
        mRoleManager.HideAllModel();
        UISceneCameraManager.Instance.Release();
        SingletonNoMono<RCUILogic>.Instance.RecordAndPlayGameMusic("Background1");
        yield return new WaitForSeconds(0.2f);
        HideEffect("EUI_00_06", 0.5f);
        GameStateManager.Instance.ChangeGS<GSGame>();
    }

    public void HideEffect(string name, float hideTime)
    {
        if (mEffectTrans == null)
        {
            return;
        }

        StartCoroutine(DealyHideEffect(name, hideTime));
    }
    /// <summary>
    /// Waits hideTime seconds and then deactivates the named effect; only "EUI_00_06" is handled.
    /// </summary>
    private IEnumerator DealyHideEffect(string name, float hideTime)
    {
        yield return new WaitForSeconds(hideTime);

        GameObject go = null;
        switch (name)
        {
            case "EUI_00_06":
                go = mEffectTrans.Find(name).gameObject;
                if (go != null)
                {
                    go.SetActive(false);
                }
                break;
            default:
                break;
        }
    }
}
