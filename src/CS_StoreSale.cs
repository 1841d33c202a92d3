using System;

/// <summary>
/// Asks for the store's sale.
/// </summary>
[Serializable]
public class CS_StoreSale : CS_Base
{
}
