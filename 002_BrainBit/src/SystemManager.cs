using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps the registered systems in registration order and passes each call on to all of them.
/// OnLevelWasLoaded is called by hand from GameSceneManager after a scene load.
/// </summary>
public class SystemManager
{
    private List<SystemBase> mSystemList = new List<SystemBase>();

    private static object mLock = new object();
    private static SystemManager mInstance = null;
    public static SystemManager Instance
    {
        get
        {
            lock (mLock)
            {
                if (mInstance == null)
                {
                    mInstance = new SystemManager();
                }
                return mInstance;
            }
        }
    }

    /// <summary>
    /// A system is registered once; its OnInit runs here.
    /// </summary>
    public void RegisterSystem(SystemBase system)
    {
        if (mSystemList.Contains(system))
        {
            return;
        }
        mSystemList.Add(system);
        system.Register();
    }

    public void Init()
    {
        for (int i = 0; i < mSystemList.Count; i++)
        {
            mSystemList[i].SystemInit();
        }
    }

    public void Update(float deltaTime)
    {
        for (int i = 0; i < mSystemList.Count; i++)
        {
            mSystemList[i].SystemUpdate(deltaTime);
        }
    }

    public void OnLevelWasLoaded(int levelId)
    {
        for (int i = 0; i < mSystemList.Count; i++)
        {
            mSystemList[i].SystemLevelWasLoaded(levelId);
        }
    }

    public void OnLevelGoingUnload()
    {
        for (int i = 0; i < mSystemList.Count; i++)
        {
            mSystemList[i].SystemLevelGoingUnload();
        }
    }

    /// <summary>
    /// Destroys the systems in reverse order of registration and forgets them.
    /// </summary>
    public void Destroy()
    {
        for (int i = mSystemList.Count - 1; i >= 0; i--)
        {
            mSystemList[i].SystemDestroy();
        }
        mSystemList.Clear();
    }
}
