using System;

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
}
