/*
 * Shop row element. initShopItem stores a DLShopData id and fills the prop image, cost image and
 * name from that entry. The buy button passes the stored id to OnShopItemClick when a handler is
 * attached. initShopItem must run before a click, otherwise the id passed is 0.
 */
using UnityEngine;
using JaldeLio.UI;
using JaldeLio;
using JaldeLio.Table;

public class shopItem : UIElement
{
    UIImage PropImg;
    UIImage CostImg;
    UIButton BuyBtn;
    UIText PropContent;
    int ShopId;
    public ShopItemDelegate OnShopItemClick;

    public delegate void ShopItemDelegate(int id);

    protected override void OnCreate()
    {
        PropImg = GetElement<UIImage>("Prop");
        CostImg = GetElement<UIImage>("Btn/Image");
        BuyBtn = GetElement<UIButton>("Btn");
        PropContent = GetElement<UIText>("Prop/Text");

        BuyBtn.OnBindEventClick(ButtonClick);
    }
    public void initShopItem(int id)
    {
        ShopId = id;
        // Image names from the table are formatted into the DL shop path template.
        PropImg.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(ImagePathDef.DLSHOPPANLE, ConfigDataT<DLShopData>.dataMap[id].PropImg)));
        CostImg.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(ImagePathDef.DLSHOPPANLE, ConfigDataT<DLShopData>.dataMap[id].CostImage)));
        PropContent.SetText(ConfigDataT<DLShopData>.dataMap[id].name);
    }
    void ButtonClick(GameObject go)
    {
        if (OnShopItemClick != null)
        {
            OnShopItemClick(ShopId);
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
