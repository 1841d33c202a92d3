#region

using System.Collections.Generic;

#endregion

/// <summary>
/// Player level row loaded by TableManager: the exp that level needs and the rewards of reaching it.
/// </summary>
public class TBGameLevel
{
    public class LevelUpReward
    {
        public string RewardType { get; set; }
        public long RewardIdx { get; set; }
        public long RewardCount { get; set; }
    }

    public long Level { get; set; }
    public long NeedExp { get; set; }
    public List<LevelUpReward> LevelUpRewardList { get; set; }
}
