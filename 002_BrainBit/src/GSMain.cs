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
        GameSceneManager.Instance.SetTargetProcess(100);
    }

    public override void PreloadingResAgain()
    {
        PreloadingRes();
    }

    public override void FinishLoadingScene()
    {
        RCMainScene scene = CreateAndGetUIPage<RCMainScene>();
        if (scene != null)
        {
            scene.Reset();
            scene.Show();
        }

        RCMainPanel panel = CreateAndGetUIPage<RCMainPanel>();
        if (panel != null)
        {
            panel.Show();
        }

        RCCloudPanel cloud = UIManager.Instance.GetPage<RCCloudPanel>();
        if (cloud != null && cloud.pIsShow)
        {
            cloud.Hide();
        }
    }
}
