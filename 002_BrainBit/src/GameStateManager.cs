/// <summary>
/// Owns the current game state. ChangeGS leaves the old state (its pages are hidden and deleted)
/// and enters the new one; the scene-loading callbacks go to the current state.
/// </summary>
public class GameStateManager
{
    private GSBase mCurrentGS = null;

    private static object mLock = new object();
    private static GameStateManager mInstance = null;
    public static GameStateManager Instance
    {
        get
        {
            lock (mLock)
            {
                if (mInstance == null)
                {
                    mInstance = new GameStateManager();
                }
                return mInstance;
            }
        }
    }

    /// <summary>
    /// Never null once the first state is entered: the old state stays current while it exits,
    /// and the new one is current before it enters.
    /// </summary>
    public GSBase pCurrentGS
    {
        get { return mCurrentGS; }
    }

    public void ChangeGS<T>() where T : GSBase, new()
    {
        T nextGS = new T();
        if (mCurrentGS != null)
        {
            mCurrentGS.OnExit();
        }
        mCurrentGS = nextGS;
        mCurrentGS.OnEnter();
    }

    /// <summary>
    /// After the first scene load (GameSceneManager).
    /// </summary>
    public void PreloadingRes()
    {
        mCurrentGS.PreloadingRes();
    }

    /// <summary>
    /// After every later scene load.
    /// </summary>
    public void PreloadingResAgain()
    {
        mCurrentGS.PreloadingResAgain();
    }

    /// <summary>
    /// When the loading bar is full, just before the loading page hides.
    /// </summary>
    public void FinishLoadingScene()
    {
        mCurrentGS.FinishLoadingScene();
    }
}
