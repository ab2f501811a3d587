/*
 * Shows a skin thumbnail that can be clicked. InitSkin stores the id and loads its sprite, and a
 * click sends that id to OnSkinClick when a handler is attached. Effect starts hidden and is
 * public so other code can toggle it.
 */
using UnityEngine;
using UnityEngine.UI;

public class DLInformationSkinItem : UIElement
{
    public delegate void SkinDelegate (int id);

    UIButton Btn;
    public UIImage Effect;
    UIImage SkinPic;
    int SkinId;
    public SkinDelegate OnSkinClick;

    protected override void OnCreate()
    {
        Btn = GetElement<UIButton> ("Btn");
        Btn.OnBindEventClick (ButtonClick);
        Effect = GetElement<UIImage> ("Effect");
        Effect.Hide ();
        SkinPic = GetElement<UIImage> ("SkinPic");
    }

    public void InitSkin(int id)
    {
        SkinId = id;
        // For id 4 the sprite path is Image/RCat/DLInformationPanel/Skin_4.
        SkinPic.SetSprit (ObjectLoader.GetSpriteBySpriteHolder (string.Format("Image/RCat/DLInformationPanel/{0}",string.Format("Skin_{0}",id) )));
    }

    void ButtonClick(GameObject go)
    {
        if (OnSkinClick != null) {
            OnSkinClick (SkinId);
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
