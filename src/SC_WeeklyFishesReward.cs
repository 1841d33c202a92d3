/*
 * Extends SC_Base with a fish index, grade and status, plus a reward count and cash.
 */
using System;

[Serializable]
public class SC_WeeklyFishesReward : SC_Base
{
    public long fish_idx;
    public long fish_grade;
    public int status;
    public long reward_count;
    public int  cash;
}
