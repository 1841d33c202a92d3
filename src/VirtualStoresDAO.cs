/*
 * Reads store rows from the shared table manager. It can list the store indices for one item type,
 * or look up one row. That row is checked for existence and against the buyer's level, then copied
 * into a StoreGoods record, with the error code set through the out parameter.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;

#endregion

/// <summary>
/// Store rows as the virtual server reads them.
/// </summary>
public class VirtualStoresDAO
{
    /// <summary>
    /// One store row with the receipt of the purchase that bought it.
    /// </summary>
    [Serializable]
    public class StoreGoods
    {
        public string store;
        public long idx;
        public long store_price;
        public string payment_id;
        public string receipt;
        public string signature;
        public string region;
        public int only_once;
        public string item_type;
    }

    /// <summary>
    /// Keeps the table's own order and compares item types with exact, case-sensitive string
    /// equality; an unknown type gives an empty list, never null.
    /// </summary>
    public List<long> readItemsByType(int uidx, string itemType)
    {
        return TableManager.Instance.getStoreList().Where(row => row.ItemType == itemType).Select(row => row.Idx).ToList();
    }

    /// <summary>
    /// Existence is checked before level, so an unknown idx always reports not-exist. A row with
    /// LimitLevel 10 is refused at level 9 and allowed at level 10. Only idx, price, only_once and
    /// item_type are filled; the receipt fields stay null.
    /// </summary>
    public StoreGoods readStoreItemByItemIdx(int uidx, long idx, int level, out eServerError error)
    {
        TBStore row = TableManager.Instance.GetStore(idx);
        if (null == row)
        {
            error = eServerError.ERR_NOT_EXIST_ITEM_IN_STORE;
            return null;
        }
        if (row.LimitLevel > level)
        {
            error = eServerError.ERR_CAN_NOT_BUY_BY_LIMIT_LEVEL;
            return null;
        }

        error = eServerError.ERR_NONE;
        return new StoreGoods { idx = row.Idx, store_price = row.Price, only_once = row.OnlyOnce, item_type = row.ItemType };
    }
}
