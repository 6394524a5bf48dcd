// Stand-in for the app store's in-app purchases, which these machines lack: it answers unpaid and calls nothing
// back. Only a test's own call sets AnswerPaid; then it calls back with the product id.
using System;
using UnityEngine;

public static class InAppStore
{
    public static bool AnswerPaid;

    public static void Buy(string productId, Action<string> onPurchased)
    {
        Debug.Log("Store: " + productId + (AnswerPaid ? " paid" : " not paid"));
        if (AnswerPaid)
            onPurchased(productId);
    }
}
