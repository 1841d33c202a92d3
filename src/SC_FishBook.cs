/*
 * Extends SC_Base with two lists that both start empty: nested FishCount entries pairing map_idx
 * with fish_count, and a plain int list, fish_book.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class SC_FishBook : SC_Base
{
    public List<FishCount> fish_count = new List<FishCount>();

    [Serializable]
    public class FishCount
    {
        public int map_idx;
        public int fish_count;
    }

    public List<int> fish_book = new List<int>();
}
