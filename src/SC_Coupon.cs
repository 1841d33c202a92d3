using System;

/// <summary>
/// Coupon reply; the reward went to the gift box.
/// </summary>
[Serializable]
public class SC_Coupon : SC_Base
{
    public int isGift;
}
