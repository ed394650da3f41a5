// Stand-in for the in-app purchase SDK. There is no store here, so every purchase answers unpaid
// (PurchaseFailed); only a test may set PaidForTest to have it answer paid.
using UnityEngine;

public interface IGSSInAppPurchases
{
    void PurchaseSuccessful(string Id);
    void PurchaseFailed(string sku);
}

public static class GSSInAppPurchases
{
    internal static bool PaidForTest;

    public static void PurchaseItem(string id, IGSSInAppPurchases listener)
    {
        Debug.Log("[store] purchase " + id + (PaidForTest ? ": paid" : ": not paid"));
        if (PaidForTest)
        {
            listener.PurchaseSuccessful(id);
        }
        else
        {
            listener.PurchaseFailed(id);
        }
    }
}
