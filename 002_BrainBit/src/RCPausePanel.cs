/*
 * Pause menu with quit, restart and continue buttons. Showing it pauses game time and stops the
 * "magnet" sound, and hiding it resumes time; each of the three button paths hides the panel. Quit
 * shows RCCloudPanel and changes the game state to GSMain. Continue eases time back toward normal,
 * and Restart reloads and restarts the selected level.
 */
using UnityEngine;

public class RCPausePanel : UIBoxBase {

    private UIButton mBtnQuit, mBtnRestart, mBtnContinue;

    private RCPlayerData pd;

    public RCPausePanel()
    {
    }

    protected override void OnCreate()
    {
        mBtnQuit = GetElement<UIButton>("BG/BG/BtnQuit");
        mBtnQuit.OnBindEventClick(OnButtonClick);
        mBtnRestart = GetElement<UIButton>("BG/BG/BtnReplayer");
        mBtnRestart.OnBindEventClick(OnButtonClick);
        mBtnContinue = GetElement<UIButton>("BG/BG/BtnContinue");
        mBtnContinue.OnBindEventClick(OnButtonClick);
    }

    protected override void OnShow()
    {
        base.OnShow();
        TimeManager.Instance.GamePause();
        // pd is cached on show because the quit path reads it later.
        pd = RCPlayerData.Instance;
        SEHAudioManager.Instance.StopAudio("magnet");
    }

    protected override void OnHide()
    {
        base.OnHide();
        TimeManager.Instance.GameResume();
    }

    protected override void OnButtonClick(GameObject go)
    {
        if(go == mBtnQuit.gameObject)
        {
            TimeManager.Instance.CancelSlowCrossNormal();
            Hide();
            RCCloudPanel panel = UIManager.Instance.CreateAndGetUIPage<RCCloudPanel>(null);
            if(panel != null){
                panel.Show();
            }

            // When pLastGameModelName is nonzero, quit sets the in-game model's role level to 1,
            // makes the last model the in-game one again, zeroes the marker and saves, so this
            // branch runs once for each marker that is set.
            if(pd.pLastGameModelName != 0){
                pd.SetRoleLevel(pd.pInGameModelName, 1);
                pd.pInGameModelName = pd.pLastGameModelName;
                pd.pLastGameModelName = 0;
                pd.Save(); 
            }

            // The state change comes after the panel has hidden and resumed time.
            GameStateManager.Instance.ChangeGS<GSMain>();
        }
        else if(go == mBtnContinue.gameObject)
        {
            Hide();
            // Hide resumes game time through OnHide before SlowCrossNormal is called.
            TimeManager.Instance.SlowCrossNormal();
        }
        else if(go == mBtnRestart.gameObject)
        {
            // Restart lays the level again from its start and starts it through the main menu's
            // start, shown again as the results page's restart shows it, before this pause panel
            // hides and resumes time.
            SceneSectionManager.Instance.Reload();
            SingletonNoMono<RCUILogic>.Instance.DisplayUI();
            RCMainPanel panel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<RCMainPanel>(null);
            if (panel != null)
            {
                SceneSectionManager.Instance.StartGamePre(RCPlayerData.Instance.pCurSelectLevel);
                panel.BtnStart_Func();
            }
            Hide();
        }
    }
}
