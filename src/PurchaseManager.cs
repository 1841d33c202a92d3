/*
 * Bridges store table rows and StoreBilling. Awake registers every TBStore product with a display
 * price, and GetPrice reads the store's price for a row. BuyProduct pays through StoreBilling,
 * then sends the receipt to the server and calls back only after the server answers. TableManager
 * must already be loaded, since Awake reads its store list.
 */
using System;
using UnityEngine;

/// <summary>
/// App-store purchases: the store's prices of the store rows, and a paid purchase sent on to
/// /payment with its receipt.
/// </summary>
public class PurchaseManager : SingletonMonoBehaviour<PurchaseManager>
{
    private void Awake()
    {
        foreach (TBStore store in SingletonMonoBehaviour<TableManager>.Instance.getStoreList())
        {
            // The registered price is one less than Price with .99 appended, so a Price of 5 gives
            // "$4.99".
            StoreBilling.AddProduct(store.GoogleProductId, string.Format("${0}.99", store.Price - 1));
        }
    }

    public string GetPrice(long storeIdx)
    {
        TBStore store = SingletonMonoBehaviour<TableManager>.Instance.GetStore(storeIdx);
        // An unknown row gives an empty string rather than null.
        return null == store ? string.Empty : StoreBilling.GetPrice(store.GoogleProductId);
    }

    /// <summary>
    /// callBack(true, storeIdx) once the server accepted the receipt, else (false, storeIdx).
    /// </summary>
    public void BuyProduct(long storeIdx, Action<bool, long> callBack)
    {
        TBStore store = SingletonMonoBehaviour<TableManager>.Instance.GetStore(storeIdx);
        if (null == store)
        {
            CDebug.logFormat("Purchase of store row {0} not paid: no such row", storeIdx);
            callBack(false, storeIdx);
            return;
        }

        StoreBilling.Purchase(store.GoogleProductId, (paid, receipt, signature) =>
        {
            // An unpaid purchase calls back false at once, and nothing is sent to the server.
            if (false == paid)
            {
                CDebug.logFormat("Purchase of {0} not paid", store.GoogleProductId);
                callBack(false, storeIdx);
                return;
            }

            AppController app = SingletonMonoBehaviour<AppController>.Instance;
            Zenderex.Network.Packet.InappPayment(app.UIdx, app.AdmitCode, "kr", "google", storeIdx, store.GoogleProductId, receipt, signature, gameObject, json =>
            {
                // json["code"] must hold a boxed long, or the unboxing throws; only ERR_NONE
                // counts as accepted.
                bool accepted = (long) eServerError.ERR_NONE == (long) json["code"];
                if (false == accepted)
                {
                    // A rejected receipt is still reported as false to the caller after the
                    // default error handling runs.
                    app.DefaultErrorHandler(json);
                }
                callBack(accepted, storeIdx);
            });
        });
    }
}
