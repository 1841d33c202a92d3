/*
 * Serializable reply with the share count and a list of rewards; the result code comes from
 * SC_Base.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Shares today and the reward of each share.
/// </summary>
[Serializable]
public class SC_ShareCount : SC_Base
{
    [Serializable]
    public class Reward
    {
        public string type;
        public int idx;
        public int count;

        public Reward(string type, int idx, int count)
        {
            this.type = type;
            this.idx = idx;
            this.count = count;
        }
    }

    public int count;
    /// <summary>
    /// Starts as an empty list, so a newly built reply never holds null here.
    /// </summary>
    public List<Reward> rewards = new List<Reward>();
}
