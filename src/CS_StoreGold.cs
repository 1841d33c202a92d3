using System;

/// <summary>
/// Lists the gold store.
/// </summary>
[Serializable]
public class CS_StoreGold : CS_Base
{
}
