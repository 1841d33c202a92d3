/*
 * Extends SC_Base with a fish index, a fish grade and an int status.
 */
using System;

[Serializable]
public class SC_WeeklyFishesRegist : SC_Base
{
    public long fish_idx;
    public long fish_grade;
    public int status;
}
