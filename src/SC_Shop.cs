/*
 * Extends SC_Base with min and max ads gold bounds and a list of nested Shop rows that SC_VipShop
 * also reuses.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class SC_Shop : SC_Base
{
    public int min_ads_gold;
    public int max_ads_gold;

    /// <summary>
    /// Each row holds an item with its type, index and count, a price type and price, a limit
    /// level, and sale point and sale price values.
    /// </summary>
    [Serializable]
    public class Shop
    {
        public long idx;
        public string item_type;
        public long item_idx;
        public int item_count;
        public string price_type;
        public int price;
        public int limit_level;
        public int sale_point;
        public int sale_price;
    }

    public List<Shop> shop = new List<Shop>();
}
