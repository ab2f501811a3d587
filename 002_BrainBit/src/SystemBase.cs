/// <summary>
/// A game system driven by SystemManager. OnInit runs when the system is registered, OnSystemInit
/// when SystemManager.Init runs, and the other hooks follow the frame and the scene loads.
/// </summary>
public class SystemBase
{
    public SystemBase()
    {
    }

    // Entry points for SystemManager, which cannot reach the protected hooks.
    internal void Register()
    {
        OnInit();
    }

    internal void SystemInit()
    {
        OnSystemInit();
    }

    internal void SystemUpdate(float deltaTime)
    {
        OnSystemUpdate(deltaTime);
    }

    internal void SystemLevelWasLoaded(int levelId)
    {
        OnSystemLevelWasLoaded(levelId);
    }

    internal void SystemLevelGoingUnload()
    {
        OnSystemLevelGoingUnload();
    }

    internal void SystemDestroy()
    {
        OnSystemDestroy();
    }

    protected virtual void OnInit()
    {
    }

    protected virtual void OnSystemInit()
    {
    }

    protected virtual void OnSystemUpdate(float deltaTime)
    {
    }

    protected virtual void OnSystemLevelWasLoaded(int levelId)
    {
    }

    protected virtual void OnSystemLevelGoingUnload()
    {
    }

    protected virtual void OnSystemDestroy()
    {
    }
}
