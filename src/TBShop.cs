/// <summary>
/// Shop row loaded by TableManager: what it sells, for gold (g) or cash (c), in which shop (ShopType item, hook, gold or vip) and from which level or VIP level.
/// </summary>
public class TBShop
{
    public long Idx { get; set; }
    public string ShopType { get; set; }
    public string ItemType { get; set; }
    public long ItemIdx { get; set; }
    public int ItemCount { get; set; }
    public string PriceType { get; set; }
    public int Price { get; set; }
    public int LimitLevel { get; set; }
    public int LimitVipLevel { get; set; }
}
