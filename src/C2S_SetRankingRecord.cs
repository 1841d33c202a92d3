/*
 * Client request packet carrying a fish index, fish size and user level.
 */
using System;

[Serializable]
public class C2S_SetRankingRecord : CS_Base
{
    public long fishIdx;
    public int fishSize;
    public int userLevel;
}
