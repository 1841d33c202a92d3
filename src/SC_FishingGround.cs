using System;

/// <summary>
/// Entered map reply: species caught there and the auto and retry counts.
/// </summary>
[Serializable]
public class SC_FishingGround : SC_Base
{
    public int caught_fish;
    public long auto_count;
    public long retry_count;
    public int map_idx;
}
