/*
 * Adds a long fish_idx and a long fish_grade to CS_Base.
 */
using System;

[Serializable]
public class CS_WeeklyFishesReward : CS_Base
{
    public long fish_idx;
    public long fish_grade;
}
