using System;
using System.Collections.Generic;

/// <summary>
/// The hook shop rows, the ad hook range and when the hook ad may next be watched.
/// </summary>
[Serializable]
public class SC_ShopHook : SC_Base
{
    [Serializable]
    public class Hook
    {
        public long idx;
        public string item_type;
        public long item_idx;
        public int item_count;
        public string price_type;
        public int price;
    }

    public List<Hook> hooks = new List<Hook>();
    public int min_ads_hook;
    public int max_ads_hook;
    public string adsNextHookDate;
}
