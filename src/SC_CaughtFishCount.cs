/*
 * Extends SC_Base with one long, totalCaughtFishCount.
 */
using System;
[Serializable]
public class SC_CaughtFishCount : SC_Base
{
    public long totalCaughtFishCount;
}
