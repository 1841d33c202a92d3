using System;

/// <summary>
/// Request to enter one fishing map.
/// </summary>
[Serializable]
public class CS_FishingGround : CS_Base
{
    public int map_idx;
}
