/*
 * Shows one skill from the DLSkillData table. initSkill sets the icon and name, and shows the lock
 * overlay while the player's pDLLevel is below the skill's LockLevel. It also highlights the entry
 * if it is the current skill. Clicking an unlocked skill updates the information panel's text,
 * stores it as the current skill, refreshes the upgrade button and moves the highlight across all
 * sibling items.
 */
using UnityEngine;
using UnityEngine.UI;

public class DLInformationSkillItem : UIElement
{
    UIImage SkillImg;
    UIText SkillName;
    private UIButton Btn;
    int dlSkillid;
    public UIImage SkillClick;
    RCPlayerData pd = RCPlayerData.Instance;
    UIImage Lock;

    protected override void OnCreate()
    {
        Lock = GetElement<UIImage> ("Lock");
        SkillClick = GetElement<UIImage>("SkillImg");
        SkillClick.Hide ();
        SkillImg = GetElement<UIImage> ("Image");
        SkillName = GetElement<UIText> ("Image/Text");
        Btn = GetElement<UIButton> ("Btn");
        Btn.OnBindEventClick (ButtonClick);
    }

    /// <summary>
    /// Reads dlSkillid, so initSkill assigns the id before calling this; a level equal to LockLevel
    /// counts as unlocked.
    /// </summary>
    void setUnLock()
    {
        if (pd.pDLLevel < ConfigDataT<DLSkillData>.dataMap[dlSkillid].LockLevel) {
            Lock.Show ();
        } else {
            Lock.Hide ();
        }
    }

    public void initSkill(int id)
    {
        dlSkillid = id;
        SkillImg.SetSprit (ObjectLoader.GetSpriteBySpriteHolder (string.Format ("Image/DL/DLMainPanel/{0}", ConfigDataT<DLSkillData>.dataMap [id].skillNamge)));

        SkillName.SetText (ConfigDataT <DLSkillData>.dataMap[id].name);
        setUnLock ();
        if (pd.CurSkillid == id) {
            SkillClick.Show ();
        } else {
            SkillClick.Hide ();
        }
    }

    void ButtonClick(GameObject go)
    {
        // This uses the same threshold as setUnLock, so clicking a locked skill does nothing.
        if (pd.pDLLevel >= ConfigDataT<DLSkillData>.dataMap [dlSkillid].LockLevel) {
            DLInformationPanel dlInformationPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<DLInformationPanel>();

            // If the panel page is null, nothing changes, including CurSkillid.
            if (dlInformationPanel != null) {
                dlInformationPanel.reflashText (dlSkillid);
                // The new current skill is stored before ChangeUpgradeBtn is called.
                pd.CurSkillid = dlSkillid;
                dlInformationPanel.ChangeUpgradeBtn ();

                for (int i = 0; i < dlInformationPanel.SkillItemList.Count; i++) {
                    // List index i is matched to skill id i+1, so ids must start at 1 and follow
                    // list order; for example, skill 3 highlights entry 2.
                    if (i == dlSkillid - 1) {
                        dlInformationPanel.SkillItemList [i].SkillClick.Show ();
                    } else {
                        dlInformationPanel.SkillItemList [i].SkillClick.Hide ();
                    }
                }
            }
        }
    }

    protected override void OnShow()
    {
        base.OnShow();
    }

    protected override void OnHide()
    {
        base.OnHide();
    }
}
