/*
 * Extends SC_Base with an initially empty list of nested entries, each holding a fish index, a
 * fish grade and an int status.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class SC_WeeklyFishesList : SC_Base
{
    [Serializable]
    public class WeeklyFishes
    {
        public long fish_idx;
        public long fish_grade;
        public int status;
    }

    public List<WeeklyFishes> weeklyFishes = new List<WeeklyFishes>();
}
