#region

using System.Collections.Generic;

#endregion

/// <summary>
/// Fish book page loaded by TableManager: the fish of a map it collects and its reward for each
/// grade (Rewards[grade - 1]).
/// </summary>
public class TBFishBook
{
    public class Reward
    {
        public string RewardType { get; set; }
        public long RewardIdx { get; set; }
        public long RewardCount { get; set; }
    }

    public long Idx { get; set; }
    public int MapIdx { get; set; }
    public List<long> FishIdxs { get; set; }
    public List<Reward> Rewards { get; set; }
}
