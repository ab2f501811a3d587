/*
 * Constant path templates for sprite lookups. Each holds one {0} slot that callers fill with
 * string.Format before passing the result to ObjectLoader.GetSpriteBySpriteHolder. Every template
 * sits under one of two root constants, so moving an art folder means changing that root. For
 * example, string.Format(DLRebornPanel, "fh") yields "Image/DL/DLRebornPanel/fh".
 */
using UnityEngine;
using JaldeLio.UI;

public class ImagePathDef
{
    const string mParentPath = "Image/RCat/";
    const string mDLParentPath = "Image/DL/";
    public  const string LOADINGPATH = mParentPath + "LoadingPanel/{0}";

    public  const string COMMONPATH = mParentPath + "RCCommon/{0}";

    public  const string GETPAENLPATH = mParentPath + "RCGetPanel/{0}";

    public  const string ACHIPANELPATH = mParentPath + "RCAchievelPanel/{0}";

    public  const string GAMEPANELPATH = mParentPath + "RCGamePanel/{0}";

    public  const string GIFTPANELPATH = mParentPath + "RCGiftPanel/{0}";

    public  const string MAINPANELPATH = mParentPath + "RCMainPanel/{0}";

    public  const string SIGNPANELPATH = mParentPath + "RCSignPanel/{0}";

    public  const string ROLEPANELPATH = mParentPath + "RCUIRoleInfo/{0}";

    public  const string LEVELPANELPATH = mParentPath + "RCLevelPanel/{0}";

    public  const string MINISHOPPANELPATH = mParentPath + "RCMiniShopPanel/{0}";

    public  const string TOOLPANELPATH = mParentPath + "RCToolPanel/{0}";

    /// <summary>
    /// Unlike the others, this template prefixes the file name, so "x" resolves to
    /// "RCToolPanel/wq_x".
    /// </summary>
    public const string TOOLPANELWQPATH = mParentPath + "RCToolPanel/wq_{0}";

    public const string RCVICPANELWQPATH = mParentPath + "RCVictoryPanel/{0}";

    public const string RCRANKPANELWQPATH = mParentPath + "RCRankPanel/{0}";

    /// <summary>
    /// Despite its DL name, this path is under the RCat root, not the DL root.
    /// </summary>
    public const string DLINFORMATIONPANEL = mParentPath + "DLInformationPanel/{0}";

    public const string SLGPANELPATH = mParentPath + "RCSLGPanel/{0}";

    public const string UPGRADEPANELPATH = mParentPath + "RCUpgradePanel/{0}";

    public const string UPROLEPANELPATH = mParentPath + "RCUpRolePanel/{0}";

    public const string MODEPANELPATH = mParentPath + "RCModePanel/{0}";

    public const string UITRIALPATH = mParentPath + "RCTRIAL/{0}";

    public const string HOMEPANELPATH = mParentPath + "RCHomePanel/{0}";

    public const string DLSHOPPANLE = mDLParentPath + "DLShopPanel/{0}";

    public const string DLParnerPanel = mDLParentPath + "DLParnerPanel/{0}";

    public const string DLMainPanel = mDLParentPath + "DLMainPanel/{0}";

    public const string DLSkillPanel = mDLParentPath + "DLSkillPanel/{0}";

    public const string DLRebornPanel = mDLParentPath + "DLRebornPanel/{0}";


}
