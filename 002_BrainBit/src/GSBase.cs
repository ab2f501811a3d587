using System.Collections.Generic;

/// <summary>
/// A game state. The pages it opens are made once by UIManager and belong to it: when the state
/// is left they are hidden (the newest first) and deleted.
/// </summary>
public abstract class GSBase
{
    private EGameMode mGameMode = EGameMode.UI;
    private List<UIBoxBase> mPageList = new List<UIBoxBase>();

    public EGameMode pGameMode
    {
        get { return mGameMode; }
        protected set { mGameMode = value; }
    }

    /// <summary>
    /// The page of type T, made the first time, with data handed to its SetStateData. It is not
    /// shown; null when its layout cannot be loaded.
    /// </summary>
    public T CreateAndGetUIPage<T>(object data = null, UIBoxBase prePanel = null) where T : UIBoxBase
    {
        T page = UIManager.Instance.GetOrCreatePage<T>();
        if (page == null)
        {
            return null;
        }
        if (!mPageList.Contains(page))
        {
            mPageList.Add(page);
        }
        page.SetStateData(data, prePanel);
        return page;
    }

    /// <summary>
    /// The page of type T if it has been made, without making it.
    /// </summary>
    public T GetUIPage<T>() where T : UIBoxBase
    {
        return UIManager.Instance.GetPage<T>();
    }

    public virtual void OnEnter()
    {
    }

    public virtual void OnExit()
    {
        for (int i = mPageList.Count - 1; i >= 0; i--)
        {
            UIBoxBase page = mPageList[i];
            if (page == null)
            {
                continue;
            }
            if (page.pIsShow)
            {
                page.Hide();
            }
            UIManager.Instance.DeleteUI(page);
        }
        mPageList.Clear();
    }

    /// <summary>
    /// A state with nothing to preload lets the loading bar run to the end at once; a state that
    /// preloads calls GameSceneManager.SetTargetProcess(100) when it is done.
    /// </summary>
    public virtual void PreloadingRes()
    {
        GameSceneManager.Instance.SetTargetProcess(100);
    }

    public virtual void PreloadingResAgain()
    {
        GameSceneManager.Instance.SetTargetProcess(100);
    }

    public virtual void FinishLoadingScene()
    {
    }
}
