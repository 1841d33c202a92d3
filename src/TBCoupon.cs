/// <summary>
/// Coupon row loaded by TableManager: a code and what it gives.
/// </summary>
public class TBCoupon
{
    public int Idx { get; set; }
    public string Code { get; set; }
    public string ItemType { get; set; }
    public long ItemIdx { get; set; }
    public int ItemCount { get; set; }
}
