/// <summary>
/// The main menu state: the role scene (built by Reset first) under the main menu page. A
/// transition page left up by the state that was quit is hidden.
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
