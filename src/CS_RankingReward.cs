using System;

/// <summary>
/// Takes a ranking reward; items is a CS_RankingRewardItems as JSON.
/// </summary>
[Serializable]
public class CS_RankingReward : CS_Base
{
    public string items;
}
