/*
 * Works as a clickable skill item. InitItem stores the id and reads that entry from the
 * DLSkillData config to get the icon sprite path (from skillNamge) and the label text. A click
 * passes the stored id to OnInteractiveClick, if anything has subscribed.
 */
using SEGBase;
using SEGBaseLib;
using UnityEngine;
using UnityEngine.UI;

public class DLInformationInteractiveItem : UIElement
{
    public delegate void InteractiveDelegate(int id);
    /// <summary>
    /// Set by the owner. Clicks do nothing while it is null.
    /// </summary>
    public InteractiveDelegate OnInteractiveClick;

    UIButton Btn;
    /// <summary>
    /// Public so that the owner can show the highlight. It is hidden on create.
    /// </summary>
    public UIImage Effect;
    UIImage Image;
    UIText Name;
    private int InteractiveId;

    protected override void OnCreate()
    {
        Btn = GetElement<UIButton>("Btn");
        Btn.OnBindEventClick( ButtonClick );
        Effect = GetElement<UIImage>("Effect");
        Effect.Hide();
        Image = GetElement<UIImage>("Image");
        Name = GetElement<UIText>("Text");
    }

    public void InitItem(int id)
    {
        InteractiveId = id;
        // Indexing dataMap throws if id has no config entry.
        Image.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format("Image/RCat/DLInformationPanel/{0}", ConfigDataT<DLSkillData>.dataMap[id].skillNamge)));
        Name.SetText(ConfigDataT<DLSkillData>.dataMap[id].name);
       
    }


    void ButtonClick(GameObject go)
    {
        if(null != OnInteractiveClick)
        {
            OnInteractiveClick(InteractiveId);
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
