using System;
using System.Collections.Generic;

/// <summary>
/// The cash goods (store rows), the ad cash range and when the cash ad may next be watched.
/// </summary>
[Serializable]
public class SC_StoreCash : SC_Base
{
    public List<long> goods = new List<long>();
    public int min_ads_cash;
    public int max_ads_cash;
    public string adsNextCashDate;
}
