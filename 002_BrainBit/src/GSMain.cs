/*
 * GSMain drives a three-step load. OnEnter starts the async load of the round's world scene.
 * GameStateManager then calls PreloadingRes after the first scene load, or PreloadingResAgain
 * after a later one. When the bar is full it calls FinishLoadingScene, which puts up the menu
 * pages.
 */
using UnityEngine;

/// <summary>
/// The main menu state. It loads the round's world behind the loading page (the player appears
/// when the page hides), then shows the role scene (built by Reset first) under the main menu
/// page. A transition page left up by the state that was quit is hidden.
/// </summary>
public class GSMain : GSBase
{
    public GSMain()
    {
        pGameMode = EGameMode.UI;
    }

    public override void OnEnter()
    {
        base.OnEnter();

        ParamTable pt = new ParamTable();
        // The only parameter of the load is the scene name, keyed as "SCENE_NAME".
        pt.AddString("SCENE_NAME", "GameScreen");
        GameSceneManager.Instance.LoadAsyncScene(pt);
    }

    public override void PreloadingRes()
    {
        SEHCharacterManager.Instance.AdvanceResLoad();
        SEHAudioManager.Instance.PreLoad();
        SingletonNoMono<SEHEffectLogic>.Instance.PreLoadEffect();
        SingletonNoMono<SEHComponent>.Instance.PreLoadMonster();
        MapResource.Init();

        // The scene's section manager and sky box, built through their steps in order.
        SceneSectionManager section = new GameObject("SceneSectionManager").AddComponent<SceneSectionManager>();
        // The sky box instance is set before InitStep1, so any step that reads
        // SkyBoxLogic.Instance finds it.
        SkyBoxLogic.Instance = new GameObject("SkyBox").AddComponent<SkyBoxLogic>();
        section.InitStep1();
        section.InitStep1_1(); section.InitStep1_2(); section.InitStep1_3(); section.InitStep1_4(); section.InitStep1_5();
        section.InitStep1_6(); section.InitStep1_7(); section.InitStep1_8(); section.InitStep1_9(); section.InitStep1_10();
        section.InitStep1_11(); section.InitStep1_12(); section.InitStep1_13(); section.InitStep1_14(); section.InitStep1_15();
        section.InitStep1_16(); section.InitStep1_17(); section.InitStep1_18(); section.InitStep1_19(); section.InitStep1_20();
        section.InitStep2();
        section.InitStep2_1();
        section.InitStep3_0();
        section.InitStep3();
        section.InitStep4();
        section.InitStep4_1(); section.InitStep4_2(); section.InitStep4_3(); section.InitStep4_4(); section.InitStep4_5();
        section.InitStep4_6(); section.InitStep4_7(); section.InitStep4_8(); section.InitStep4_9(); section.InitStep4_10();
        section.InitStep4_11(); section.InitStep4_12(); section.InitStep4_13(); section.InitStep4_14(); section.InitStep4_15();
        section.InitStep4_16(); section.InitStep4_17(); section.InitStep4_18(); section.InitStep4_19(); section.InitStep4_20();
        section.InitStep4_21(); section.InitStep4_22(); section.InitStep4_23(); section.InitStep4_24(); section.InitStep4_25();
        section.InitStep4_26(); section.InitStep4_27(); section.InitStep4_28(); section.InitStep4_29(); section.InitStep4_30();
        section.InitStep4_31();
        section.InitStep5();
        section.InitStep6();
        section.InitStep7_0();
        section.InitStep7();

        // The steps above run synchronously, so the bar's target reaches 100 only after every one
        // has returned.
        GameSceneManager.Instance.SetTargetProcess(100);
    }

    public override void PreloadingResAgain()
    {
        // Each later load repeats the full preload, making a new SceneSectionManager and SkyBox
        // object and replacing SkyBoxLogic.Instance.
        PreloadingRes();
    }

    public override void FinishLoadingScene()
    {
        // The page is added to this state's list, so OnExit hides and deletes it; a null page is
        // skipped.
        RCMainScene scene = CreateAndGetUIPage<RCMainScene>();
        if (scene != null)
        {
            // Reset builds the scene before Show, the same order RCUILogic.DisplayUI uses.
            scene.Reset();
            scene.Show();
        }

        RCMainPanel panel = CreateAndGetUIPage<RCMainPanel>();
        if (panel != null)
        {
            panel.Show();
        }

        // GetPage neither makes the cloud page nor adds it to this state's list, so this state's
        // OnExit leaves it alone.
        RCCloudPanel cloud = UIManager.Instance.GetPage<RCCloudPanel>();
        if (cloud != null && cloud.pIsShow)
        {
            cloud.Hide();
        }
    }
}
