/*
 * Extends SC_Base with a lastFreeAdsCount, a nextFreeOpenDateTick and an isFreeOpen flag.
 */
using System;

[Serializable]
public class SC_LuckyBox : SC_Base
{
    public int lastFreeAdsCount;
    public long nextFreeOpenDateTick;
    public bool isFreeOpen;
}
