/*
 * Server response packet returning the stored fish index, size and user level.
 */
using System;

[Serializable]
public class S2C_GetRankingRecord : SC_Base
{
    public long fishIdx;
    public int fishSize;
    public int userLevel;
}
