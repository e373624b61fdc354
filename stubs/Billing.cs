// Stand-in for the app store's billing service (in-app purchases, as the game's Purchaser reaches
// it): it is ready at once, knows no localized prices, and answers every purchase UNPAID (failed
// or cancelled) on the next frame. Only a test's own call to PayNextPurchase makes the next
// purchase succeed.
using System;
using UnityEngine;

public static class BillingStore
{
    static bool s_PayNext;

    public static bool Initialize() { return true; }

    public static string GetLocalizedPrice(string productId) { return string.Empty; }

    public static void Purchase(string productId, Action<bool> onResult)
    {
        bool paid = s_PayNext;
        s_PayNext = false;
        Debug.Log("Billing (stand-in): " + productId + (paid ? " paid" : " unpaid"));
        Engine.Post(() => onResult(paid));
    }

    public static void PayNextPurchase() { s_PayNext = true; }
}
