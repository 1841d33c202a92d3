using System;

/// <summary>
/// Auto throw request; the bait results it carries are not read.
/// </summary>
[Serializable]
public class CS_FishingAuto : CS_Base
{
    public long mapIdx;
    public long mul;
    public long tide;
    public string fish_bait;
    public string ground_bait;
    public long victory;
}
