using System;

/// <summary>
/// Promoted-game reward reply: what was paid, the balances after it and the next date.
/// </summary>
[Serializable]
public class SC_MoreGamesReward : SC_Base
{
    public int idx;
    public long reward_count;
    public string reward_type;
    public int cash;
    public long gold;
    public int hook;
    public string nextDate;
    public int isGift;
}
