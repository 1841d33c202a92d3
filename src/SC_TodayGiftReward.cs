/*
 * Extends SC_Base with cash, gold, a reward type and count, and a reserve item type and count.
 */
using System;

[Serializable]
public class SC_TodayGiftReward : SC_Base
{
	public int cash;
	public long gold;
	public string rewardType;
	public long rewardCount;
	public string reserveItemType;
	public long reserveItemCount;
}
