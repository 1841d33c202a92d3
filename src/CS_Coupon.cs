using System;

/// <summary>
/// Uses a coupon code.
/// </summary>
[Serializable]
public class CS_Coupon : CS_Base
{
    public string coupon_code;
}
