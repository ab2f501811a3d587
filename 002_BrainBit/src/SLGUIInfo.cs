/*
 * Panel that looks up a statue image and a text under TopBG when it is created, and on each show
 * reads the model ID from the shared RCPlayerData instance.
 */
using UnityEngine;
using UnityEngine.UI;

using UGUI;


public class SLGUIInfo : UIElement
{

    private UIImage mStatue;
    private UIText mText;
    private const string PATH = "Image/RCat/RCSLGPanel/{0}";
    public SLGUIInfo()
        : base()
    {

    }

    protected override void OnCreate()
    {

        mStatue = GetElement<UIImage>("TopBG/Statue");
        mText = GetElement<UIText>("TopBG/Text");
    }

    protected override void OnShow()
    {
        base.OnShow();

        RCPlayerData rCPlayerData = RCPlayerData.Instance;
        int modelID = rCPlayerData.pInGameModelName;
    }

}
