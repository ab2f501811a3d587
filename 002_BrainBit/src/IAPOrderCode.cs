/// <summary>
/// An order placed and waiting for its bill.
/// </summary>
public class IAPOrderCode
{
    public string mTargetCode;
    public int mOrderType;
    public bool mOrdered;

    public IAPOrderCode()
    {
    }

    public IAPOrderCode(IAPOrderCode other)
    {
        mTargetCode = other.mTargetCode;
        mOrderType = other.mOrderType;
        mOrdered = other.mOrdered;
    }
}
