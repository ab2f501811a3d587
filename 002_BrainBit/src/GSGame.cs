/// <summary>
/// The round, begun when the main menu's start effect ends (and begun anew by the restarts): the
/// HUD over the world that the menu state loaded, with the monsters and the round's timer running.
/// </summary>
public class GSGame : GSBase
{
    public GSGame()
    {
        pGameMode = EGameMode.NormalGame;
    }

    public override void OnEnter()
    {
        base.OnEnter();

        DLMainPanel hud = CreateAndGetUIPage<DLMainPanel>();
        if (hud != null)
        {
            hud.Show();
        }
        // A results page's restart released the characters: they are put back in the world.
        if (SEHCharacterManager.Instance.pPlayer == null)
        {
            SEHCharacterManager.Instance.Start();
        }
        SingletonNoMono<SEHComponent>.Instance.pIsStart = true;
        RCPlayerData.Instance.GameStar = true;
    }
}
