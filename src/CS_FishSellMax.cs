using System;

/// <summary>
/// Sells the full-grown fish of an aquarium.
/// </summary>
[Serializable]
public class CS_FishSellMax : CS_Base
{
    public int aquarium_idx;
}
