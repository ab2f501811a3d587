/*
 * Holds a list item's labels and picture. InitDlInformation chooses the picture by id: id 3 loads
 * "Image/RCat/DLInformationPanel/Information_3".
 */
using UnityEngine;
using UnityEngine.UI;
using SEGBase;

public class DLInformationDinosaurItem : UIElement
{
    UIText Name;
    UIText Num;
    UIText Num1;
    UIImage Pic;

    protected override void OnCreate()
    {
        Name = GetElement<UIText>("name");
        Num = GetElement<UIText>("Num");
        Num1 = GetElement<UIText>("Num1");
        Pic = GetElement<UIImage>("Pic");

    }

    public void InitDlInformation(int id)
    {
        Pic.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format("Image/RCat/DLInformationPanel/{0}", string.Format("Information_{0}",id))));

        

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
