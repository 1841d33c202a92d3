/*
 * Extends SC_Base with two initially empty lists, rewards and fishes. Both nested entry types pair
 * a long index with an int grade; Reward's fish_book_idx and grade match the fields of
 * CS_FishBookReward.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class SC_FishBookMap : SC_Base
{
    [Serializable]
    public class Reward
    {
        public long fish_book_idx;
        public int grade;
    }

    public List<Reward> rewards = new List<Reward>();

    [Serializable]
    public class Fish
    {
        public long fish_idx;
        public int grade;
    }

    public List<Fish> fishes = new List<Fish>();
}
