using System;

/// <summary>
/// Lists the hook shop.
/// </summary>
[Serializable]
public class CS_ShopHook : CS_Base
{
}
