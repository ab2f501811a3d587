/*
 * Shows one partner entry that can be clicked. Call initPartner after OnCreate has fetched the
 * child elements; it sets the head sprite and lock text from player data. A click then sends the
 * raw index to whatever is attached to PartnerItemClick.
 */
using UnityEngine;
using UnityEngine.UI;

public class DLInformationPartnerItem : UIElement
{
    public delegate void PartnerItemDelegate (int id);
    private UIButton Btn;
    public int Partnerid;
    private int OrderID;
    public UIImage HeadPic;
    public UIImage HeadImg;
    RCPlayerData pd = RCPlayerData.Instance;
    UIText Lock;
    public PartnerItemDelegate PartnerItemClick;

    protected override void OnCreate()
    {
        Lock = GetElement<UIText> ("Text");
        Btn = GetElement<UIButton> ("Btn");
        Btn.OnBindEventClick (ButtonClick);
        HeadPic = GetElement<UIImage> ("Image");
        HeadImg = GetElement<UIImage> ("Head");
    }

    public void initPartner(int id)
    {
        Partnerid = id;
        OrderID = id;
        // Index 0 maps to 201, and any other index n maps to n*1000+101, so 2 gives 2101.
        if (id == 0) {
            Partnerid = 201;
        } else {
            Partnerid = Partnerid * 1000 + 101;
        }
        HeadImg.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format("Image/DL/DLMainPanel/{0}",string.Format("Head_{0}",id))));

        // pDLList is indexed by the raw id, so id must be in its range; a stored 1 shows the Lock
        // text.
        if (pd.pDLList[id] == 1) {
            Lock.Show();
        } else {
            Lock.Hide();
        }
    }

    void ButtonClick(GameObject go)
    {
        // The callback gets OrderID, the raw index, not the derived Partnerid.
        if (PartnerItemClick != null) {
            PartnerItemClick(OrderID);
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
