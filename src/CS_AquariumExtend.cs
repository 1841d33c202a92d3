using System;

/// <summary>
/// Extends one of the player's aquariums.
/// </summary>
[Serializable]
public class CS_AquariumExtend : CS_Base
{
    public long aquarium_idx;
}
