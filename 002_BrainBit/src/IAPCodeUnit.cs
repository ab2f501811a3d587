/// <summary>
/// One PaymentData row as the purchase service keeps it, keyed by its order code.
/// </summary>
public class IAPCodeUnit
{
    public string mGiftName;
    public long mPrice;
    public int mAction;
    public string mCode;
}
