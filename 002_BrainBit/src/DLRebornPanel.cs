/*
 * Revive prompt shown when the player dies. While it is open, game time is frozen and the panel
 * shows how many of prop 20006 the player holds. Confirming runs the ad-mode and prop checks, then
 * calls Reborn on the player and closes. Cancelling opens the victory panel in its failed state.
 * Closing always restores time scale 1 and zeroes the game's RebornNum.
 */
using UnityEngine;
using JaldeLio.Table;
using JaldeLio;
using JaldeLio.UI;

public class DLRebornPanel : UIBoxBase
{
    RCPlayerData pd = RCPlayerData.Instance;
    UIButton Certain;
    UIButton Cancel;
    UIText FHNum;
    UIImage RebornImg;
    protected override void OnCreate()
    {
        Certain = GetElement<UIButton>("Certain");
        Certain.OnBindEventClick(OnButtonClick);
        Cancel = GetElement<UIButton>("Cancel");
        Cancel.OnBindEventClick(OnButtonClick);
        FHNum = GetElement<UIText>("BG/FH/Text");
        RebornImg = GetElement<UIImage>("Certain/Image");

    }
    protected override void OnButtonClick(GameObject go)
    { 
        if (go == Certain.gameObject)
        {
            // In ad mode (V_AD_Function returns 1), an ad notice is shown first, and revival also
            // needs RebornNum above 0. Otherwise holding at least one prop 20006 is enough. If the
            // check fails, the panel stays open.
            if (SingletonNoMono<SystemCaller>.Instance.V_AD_Function() == 1)
            {
                SingletonNoMono<SystemCaller>.Instance.DisplayADNotify("1");
                if (SEHGameData.Instance.RebornNum > 0 && pd.IsPropEnough(20006,1))
                {
                    SEHCharacterManager.Instance.pPlayer.Reborn(false);
                    Hide();
                }
            }
            else
            {
                if (pd.IsPropEnough(20006,1))
                {
                    SEHCharacterManager.Instance.pPlayer.Reborn(false);
                    Hide();
                }
            }
            // The event and the count refresh run whether or not the revive happened.
            SingletonNoMono<SystemCaller>.Instance.OnEvent("Reborn","0","0");

            FHNum.SetText(pd.GetPropNum(20006)+"");
        }
        else if (go == Cancel.gameObject)
        {
            DLVictoryPanel victoryPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<DLVictoryPanel>();
            if (victoryPanel != null)
            {
                victoryPanel.Show();
                victoryPanel.initVic(false);
            }
            Hide();
        }

    }
    /// <summary>
    /// Keeps the prop count current every frame, since Update still runs while timeScale is 0.
    /// </summary>
    void Update()
    {
        FHNum.SetText(pd.GetPropNum(20006)+"");
    }
    protected override void OnShow()
    {
        base.OnShow();
        Time.timeScale = 0;
        FHNum.SetText(pd.GetPropNum(20006)+"");

        // Picks the button art by mode: "fh" when V_AD_Function returns 0, "ggfh" for any other
        // value.
        if (SingletonNoMono<SystemCaller>.Instance.V_AD_Function() == 0)
            RebornImg.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(ImagePathDef.DLRebornPanel, "fh")));
        else
            RebornImg.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(ImagePathDef.DLRebornPanel, "ggfh")));
        
    }
    protected override void OnHide()
    {
        base.OnHide();
        Time.timeScale = 1;
        SEHGameData.Instance.RebornNum = 0;
    }
}
