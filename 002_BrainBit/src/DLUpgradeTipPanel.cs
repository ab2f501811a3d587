/*
 * Upgrade tip that shows the current attack and HP for pDLLevel, the gain the next level would
 * bring, and the level and its cost, read from the DLInformationData and DinosaurExperienceData
 * tables. Game time is frozen while it is open, and the Sure button only closes it. Nothing fills
 * the texts on show, so callers must call RefreshUI themselves or the previous values stay.
 */
using UnityEngine;
using JaldeLio.UI;
using JaldeLio.Table;

public class DLUpgradeTipPanel : UIBoxBase
{
    UIText CurAttack;
    UIText NextAttack;
    UIText CurHp;
    UIText NextHp;
    UIText LevelNum;
    UIText CostNum;
    UIButton SureBtn;
    RCPlayerData pd = RCPlayerData.Instance;


    protected override void OnCreate()
    {
        CurAttack = GetElement<UIText>("BG/Bg/AttackNum/Text");
        NextAttack = GetElement<UIText>("BG/Bg/UpGradeAttackNum");
        CurHp = GetElement<UIText>("BG/Bg/HpNum/Text");
        NextHp = GetElement<UIText>("BG/Bg/UpGradeHpNum");
        LevelNum = GetElement<UIText>("BG/Title/Text");
        CostNum = GetElement<UIText>("BG/Bg/RewardNum/Text");
        SureBtn = GetElement<UIButton>("Sure");

        SureBtn.OnBindEventClick(OnButtonClick);
    }
    protected override void OnButtonClick(GameObject go)
    {
        if (go == SureBtn.gameObject)
        {
            Hide();
        }
    }

    /// <summary>
    /// The DLInformationData key is (CurDLid - 101) / 1000 + 1 with integer division. For example,
    /// CurDLid 1101 gives 1000 / 1000 + 1 = 2, and CurDLid 101 gives key 1. The stat arrays are
    /// indexed by pDLLevel, so below level 20 each must hold at least pDLLevel + 2 entries for the
    /// next-level lookup.
    /// </summary>
    public void RefreshUI()
    {
        if (pd.pDLLevel < 20)
        {
            // When riding, attack comes from the derived key. Otherwise attack is read from entry
            // 1, while HP still uses the derived key.
            if (SEHCharacterManager.Instance.pPlayer.IsRidingStatue())
            {
                CurAttack.SetText(ConfigDataT<DLInformationData>.dataMap[(pd.CurDLid - 101) / 1000 + 1].MaxAttackNum[pd.pDLLevel] + "");
                // The gain shown is next minus current. For example, MaxAttackNum 50 at this level
                // and 65 at the next gives "+15".
                NextAttack.SetText("+" + (ConfigDataT<DLInformationData>.dataMap[(pd.CurDLid - 101) / 1000 + 1].MaxAttackNum[pd.pDLLevel + 1] - ConfigDataT<DLInformationData>.dataMap[(pd.CurDLid - 101) / 1000 + 1].MaxAttackNum[pd.pDLLevel]) + "");
                CurHp.SetText(ConfigDataT<DLInformationData>.dataMap[(pd.CurDLid - 101) / 1000 + 1].MaxHPNum[pd.pDLLevel] + "");
                NextHp.SetText("+" + (ConfigDataT<DLInformationData>.dataMap[(pd.CurDLid - 101) / 1000 + 1].MaxHPNum[pd.pDLLevel + 1] - ConfigDataT<DLInformationData>.dataMap[(pd.CurDLid - 101) / 1000 + 1].MaxHPNum[pd.pDLLevel]) + "");
            }
            else
            {
                CurAttack.SetText(ConfigDataT<DLInformationData>.dataMap[1].MaxAttackNum[pd.pDLLevel] + "");
                NextAttack.SetText("+" + (ConfigDataT<DLInformationData>.dataMap[1].MaxAttackNum[pd.pDLLevel + 1] - ConfigDataT<DLInformationData>.dataMap[1].MaxAttackNum[pd.pDLLevel]) + "");
                CurHp.SetText(ConfigDataT<DLInformationData>.dataMap[(pd.CurDLid - 101) / 1000 + 1].MaxHPNum[pd.pDLLevel] + "");
                NextHp.SetText("+" + (ConfigDataT<DLInformationData>.dataMap[(pd.CurDLid - 101) / 1000 + 1].MaxHPNum[pd.pDLLevel + 1] - ConfigDataT<DLInformationData>.dataMap[(pd.CurDLid - 101) / 1000 + 1].MaxHPNum[pd.pDLLevel]) + "");
            }
        }
        else
        {
            // At level 20 and above, both operands use the same index, so the gains always read
            // "+0".
            if (SEHCharacterManager.Instance.pPlayer.IsRidingStatue())
            {
                CurAttack.SetText(ConfigDataT<DLInformationData>.dataMap[(pd.CurDLid - 101) / 1000 + 1].MaxAttackNum[pd.pDLLevel] + "");
                NextAttack.SetText("+" + (ConfigDataT<DLInformationData>.dataMap[(pd.CurDLid - 101) / 1000 + 1].MaxAttackNum[pd.pDLLevel] - ConfigDataT<DLInformationData>.dataMap[(pd.CurDLid - 101) / 1000 + 1].MaxAttackNum[pd.pDLLevel]) + "");
                CurHp.SetText(ConfigDataT<DLInformationData>.dataMap[(pd.CurDLid - 101) / 1000 + 1].MaxHPNum[pd.pDLLevel] + "");
                NextHp.SetText("+" + (ConfigDataT<DLInformationData>.dataMap[(pd.CurDLid - 101) / 1000 + 1].MaxHPNum[pd.pDLLevel] - ConfigDataT<DLInformationData>.dataMap[(pd.CurDLid - 101) / 1000 + 1].MaxHPNum[pd.pDLLevel]) + "");
            }
            else
            {
                CurAttack.SetText(ConfigDataT<DLInformationData>.dataMap[1].MaxAttackNum[pd.pDLLevel] + "");
                NextAttack.SetText("+" + (ConfigDataT<DLInformationData>.dataMap[1].MaxAttackNum[pd.pDLLevel] - ConfigDataT<DLInformationData>.dataMap[1].MaxAttackNum[pd.pDLLevel]) + "");
                CurHp.SetText(ConfigDataT<DLInformationData>.dataMap[(pd.CurDLid - 101) / 1000 + 1].MaxHPNum[pd.pDLLevel] + "");
                NextHp.SetText("+" + (ConfigDataT<DLInformationData>.dataMap[(pd.CurDLid - 101) / 1000 + 1].MaxHPNum[pd.pDLLevel] - ConfigDataT<DLInformationData>.dataMap[(pd.CurDLid - 101) / 1000 + 1].MaxHPNum[pd.pDLLevel]) + "");
            }
        }
        LevelNum.SetText(pd.pDLLevel + "");
        // Each Cost entry must contain a ':'. The text after the first colon is shown, so "id:300"
        // displays "300".
        CostNum.SetText(ConfigDataT<DinosaurExperienceData>.dataMap[1].Cost[pd.pDLLevel].Split(':')[1]);
    }
    protected override void OnShow()
    {
        base.OnShow();
        Time.timeScale = 0;
    }
    protected override void OnHide()
    {
        base.OnHide();
        Time.timeScale = 1;
    }
}
