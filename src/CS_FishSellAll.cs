using System;

/// <summary>
/// Sells every fish of an aquarium.
/// </summary>
[Serializable]
public class CS_FishSellAll : CS_Base
{
    public long aquarium_idx;
}
