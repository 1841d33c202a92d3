using System;

/// <summary>
/// Lists the fish in one of the player's aquariums.
/// </summary>
[Serializable]
public class CS_Fishes : CS_Base
{
    public long aquarium_idx;
}
