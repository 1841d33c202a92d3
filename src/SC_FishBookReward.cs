/*
 * Extends SC_Base with a reward type string, a reward index, a reward count and an int isGift.
 */
using System;

[Serializable]
public class SC_FishBookReward : SC_Base
{
    public string reward_type;
    public long reward_idx;
    public long reward_count;
    public int isGift;
}
