using UnityEngine;

/// <summary>
/// Receives the phone's native messages, which are sent to the GameObject named "UICommunicator"
/// by name. The payment SDK sends each order's bill here.
/// </summary>
public class UICommunicator : MonoBehaviour
{
    private void OnPayResult(string bill)
    {
        PurchaseManager.Instance.ProcessBill(bill);
    }
}
