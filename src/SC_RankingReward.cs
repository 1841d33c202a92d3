using System;

/// <summary>
/// Ranking reward reply: the items paid and the balances.
/// </summary>
[Serializable]
public class SC_RankingReward : SC_Base
{
    public string items;
    public int cash;
    public long gold;
    public int hook;
}
