using System;

/// <summary>
/// Lists the VIP shop.
/// </summary>
[Serializable]
public class CS_VipShop : CS_Base
{
}
