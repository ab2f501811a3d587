using UnityEngine;

/// <summary>
/// The boot script of the first scene. MonoSingleton keeps it across scene loads; Start brings the
/// systems up, loads the save and enters the main menu state, and Update ticks the systems. The
/// singletons that are not MonoBehaviours run their coroutines on it.
/// </summary>
public class GameInterface : MonoSingleton<GameInterface>
{
    void Start()
    {
        SystemManager systemManager = SystemManager.Instance;
        systemManager.RegisterSystem(TimeManager.Instance);
        systemManager.RegisterSystem(GameSceneManager.Instance);
        systemManager.RegisterSystem(GameSpawnManager.Instance);
        systemManager.RegisterSystem(PurchaseManager.Instance);
        systemManager.RegisterSystem(MainAwardManager.Instance);
        systemManager.Init();

        RCPlayerData.Instance.Load();

        GameStateManager.Instance.ChangeGS<GSMain>();
    }

    void Update()
    {
        SystemManager.Instance.Update(Time.deltaTime);
    }

    void OnApplicationQuit()
    {
        SystemManager.Instance.Destroy();
    }

    public Coroutine DoCoroutine(MonoCoroutine routine, ParamTable pt)
    {
        return StartCoroutine(routine(pt));
    }

    /// <summary>
    /// Called before a scene load, so that the systems can free what belongs to the old scene.
    /// </summary>
    public void OnLevelGoingUnload()
    {
        SystemManager.Instance.OnLevelGoingUnload();
    }
}
