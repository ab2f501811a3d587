/// <summary>
/// A bill from the payment SDK, "orderCode|paid" or "orderCode|failed", where orderCode is the
/// PaymentData OrderInfo of the order. Anything else is a bill that did not pay.
/// </summary>
public class IAPPair
{
    public const string PAID = "paid";
    public const string FAILED = "failed";

    public string mOrderId = string.Empty;
    private bool mPaid = false;

    public IAPPair(string rawBillResult)
    {
        string[] parts = rawBillResult.Split('|');
        mOrderId = parts[0];
        mPaid = parts.Length == 2 && parts[1] == PAID;
    }

    public bool IsVaild()
    {
        return mPaid && !string.IsNullOrEmpty(mOrderId);
    }
}
