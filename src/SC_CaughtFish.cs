/*
 * Extends SC_Base with an initially empty list of nested CaughtFish entries, each pairing a mapIdx
 * with a caughtCount.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class SC_CaughtFish : SC_Base
{
    [Serializable]
    public class CaughtFish
    {
        public long mapIdx;
        public int caughtCount;
    }

    public List<CaughtFish> caughtFish = new List<CaughtFish>();
}
