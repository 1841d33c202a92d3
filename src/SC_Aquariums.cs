using System;
using System.Collections.Generic;

/// <summary>
/// The player's aquariums and how many full-grown fish each holds.
/// </summary>
[Serializable]
public class SC_Aquariums : SC_Base
{
    [Serializable]
    public class Aquarium
    {
        public long idx;
        public long aquarium_idx;
        public int scale;
        public int cur_scale;
        public string is_master;
    }

    [Serializable]
    public class MaxFish
    {
        public long user_aquarium_idx;
        public int count;
    }

    public List<Aquarium> aquariums = new List<Aquarium>();
    public List<MaxFish> max_fish = new List<MaxFish>();
}
