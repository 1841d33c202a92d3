using System;

/// <summary>
/// Sells one kept fish.
/// </summary>
[Serializable]
public class CS_FishSell : CS_Base
{
    public long fish_idx;
}
