/*
 * Reply shape of one throw, built on SC_Base: the caught fish with its grade, size range and
 * rewards, the equipped counts and balances, and a list of Best records. The nested classes are
 * serializable, so a JSON serializer can fill them by field name.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Throw reply: the caught fish, the equipped tools' counts after the throw and the best marks.
/// </summary>
[Serializable]
public class SC_FishingThrow : SC_Base
{
    [Serializable]
    public class Fish
    {
        public long fish_grade_idx;
        public string fish_type;
        public long fish_idx;
        public int grade;
        public int size;
        public float min_size;
        public float max_size;
        public long exp;
        public long gold;
        public long grow_time;
        public int map_idx;
        /// <summary>
        /// The trailing underscore keeps the name apart from the C# keyword new, so a serializer
        /// that matches by field name reads a key spelled new_.
        /// </summary>
        public int new_;
        public int new_record;
        public int best;
        public long power_skill;
        public long fever_skill;
        public long rod_damage;
        public long reel_damage;
    }

    [Serializable]
    public class Equipped
    {
        public int cash;
        public long gold;
        public int hook;
        public long auto_count;
        public long retry_count;
        public int reel;
        public int rod;
        public int fish_line;
        public int fish_bait;
        public int ground_bait;
    }

    [Serializable]
    public class Best
    {
    }

    public Equipped equipped = new Equipped();
    public Fish fish = new Fish();
    public List<Best> best = new List<Best>();
}
