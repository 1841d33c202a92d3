using System;

/// <summary>
/// Sells the pending catch; ad_reward is 1 when the player watched an ad for it.
/// </summary>
[Serializable]
public class CS_FishingSell : CS_Base
{
    public long mapIdx;
    public int ad_reward;
}
