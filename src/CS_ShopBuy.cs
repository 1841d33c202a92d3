using System;

/// <summary>
/// Buys one shop row.
/// </summary>
[Serializable]
public class CS_ShopBuy : CS_Base
{
    public long shop_item_idx;
}
