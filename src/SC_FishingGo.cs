using System;
using System.Collections.Generic;

/// <summary>
/// Fishing entry reply: the highest map the level opens, the last map entered, the gift count and new fish-book maps.
/// </summary>
[Serializable]
public class SC_FishingGo : SC_Base
{
    public int canEnterMapIdx;
    public int enteredMapIdx;
    public int gift_count;
    public int message_count;
    public List<int> fishBook = new List<int>();
}
