/*
 * Extends SC_Base with reward amounts, an adsNextRouletteDate string and a selectRowId int.
 */
using System;

[Serializable]
public class SC_AdsRoulette : SC_Base
{
    public long	reward_count;
    public int  cash;
    public long gold;
    public int  hook;
    public string adsNextRouletteDate;
    public int selectRowId;
}
