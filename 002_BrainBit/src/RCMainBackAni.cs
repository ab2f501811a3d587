using UnityEngine;

/// <summary>
/// The main menu's background animation. Its animator states (MainBackAniState) report here: the
/// end of an action hides the background (Hide1, Hide2), and the third action asks for the red
/// notice.
/// </summary>
public class RCMainBackAni : MonoSingleton<RCMainBackAni>
{
    /// <summary>
    /// Separate from MainBackAniState.EBackAniType; its End1 and End2 map to Hide1 and Hide2.
    /// </summary>
    public enum EBackAniType
    {
        None,
        Hide1,
        Hide2,
    }

    private EBackAniType mStatue = EBackAniType.None;
    private bool mIsDisplayRed = false;

    public void SetStatue(EBackAniType type)
    {
        mStatue = type;
    }

    public void NotifyDisplayRed()
    {
        mIsDisplayRed = true;
    }
}
