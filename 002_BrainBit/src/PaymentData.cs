/// <summary>
/// Configuration row for a purchasable item, with an id, a gift name, a float price and two
/// free-text info strings.
/// </summary>
public class PaymentData : ConfigDataT<PaymentData>
{
    public static readonly string fileName;
    const string CONFIG_PATH = "Data/XML/PaymentData";
    static PaymentData()
    {
        fileName = CONFIG_PATH;
    }
    #region 属性
    public int id { get; set; }
    public string GiftName { get; set; }
    public float Price { get; set; }
    public string OrderInfo { get; set; }
    public string OtherInfo { get; set; } 
    #endregion
}
