using System;
using System.Collections.Generic;

/// <summary>
/// The bag: items, then tools, with the bag size and what an extend costs and adds.
/// </summary>
[Serializable]
public class SC_Bag : SC_Base
{
    [Serializable]
    public class Item
    {
        public long user_item_idx;
        public string item_type;
        public long item_idx;
        public int item_count;
        public string equipped;
    }

    public List<Item> items = new List<Item>();
    public int bag_size;
    /// <summary>
    /// "type|price": g for gold, c for cash.
    /// </summary>
    public string extend_price;
    public int extend_size;
}
