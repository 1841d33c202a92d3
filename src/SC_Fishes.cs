/*
 * Reply shape listing an aquarium's fish as serializable records built on SC_Base, one Fish per
 * kept fish with its user_aquarium_idx, grade, experience, size, map and max_date text.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// The fish kept in an aquarium.
/// </summary>
[Serializable]
public class SC_Fishes : SC_Base
{
    [Serializable]
    public class Fish
    {
        public long idx;
        public long user_aquarium_idx;
        public long fish_grade_idx;
        public long fish_idx;
        public long grade;
        public long exp;
        public int size;
        public long map_idx;
        public string max_date;
    }

    public List<Fish> fishes = new List<Fish>();
}
