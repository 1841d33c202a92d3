using System;
using System.Collections.Generic;

/// <summary>
/// The gold shop rows, the ad gold range and when the gold ad may next be watched.
/// </summary>
[Serializable]
public class SC_StoreGold : SC_Base
{
    [Serializable]
    public class Gold
    {
        public long idx;
        public string item_type;
        public long item_idx;
        public int item_count;
        public string price_type;
        public int price;
    }

    public List<Gold> golds = new List<Gold>();
    public int min_ads_gold;
    public int max_ads_gold;
    public string adsNextGoldDate;
}
