/*
 * Extends SC_Base with a long gold and an int rewardGold.
 */
using System;

[Serializable]
public class SC_UpgradeBonusGet : SC_Base
{
    public long gold;
    public int rewardGold;
}
