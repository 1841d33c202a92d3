// Stand-in for the app store's billing service (Google Play billing can't be had here). It knows the
// products the game registers and their prices, and answers every purchase unpaid. Only a test's own
// call may set AnswerPaid; even then its receipt is signed with no store key, so the game's receipt
// check refuses it.
using System;
using System.Collections.Generic;

public static class StoreBilling
{
    static readonly Dictionary<string, string> s_prices = new Dictionary<string, string>();

    public static bool AnswerPaid { get; set; }

    public static void AddProduct(string productId, string localizedPrice) => s_prices[productId] = localizedPrice;

    public static string GetPrice(string productId) => s_prices.TryGetValue(productId, out string price) ? price : "";

    /// <summary>
    /// onResult(paid, receipt, signature).
    /// </summary>
    public static void Purchase(string productId, Action<bool, string, string> onResult)
    {
        if (!AnswerPaid || !s_prices.ContainsKey(productId))
        {
            onResult(false, null, null);
            return;
        }
        string receipt = "{\"productId\":\"" + productId + "\",\"orderId\":\"" + Guid.NewGuid() + "\"}";
        onResult(true, receipt, Convert.ToBase64String(new byte[256]));
    }
}
