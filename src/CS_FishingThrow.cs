using System;

/// <summary>
/// Throw request: the map, the catch streak (victory), and the cast results for the bait and the ground bait (p, g or m).
/// </summary>
[Serializable]
public class CS_FishingThrow : CS_Base
{
    public long mapIdx;
    public long mul;
    public long tide;
    public string fish_bait;
    public string ground_bait;
    public long victory;
}
