using System;

/// <summary>
/// Buys the aquarium of a table row.
/// </summary>
[Serializable]
public class CS_AquariumBuy : CS_Base
{
    public long aquarium_idx;
}
