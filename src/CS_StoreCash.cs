using System;

/// <summary>
/// Lists the cash store.
/// </summary>
[Serializable]
public class CS_StoreCash : CS_Base
{
}
