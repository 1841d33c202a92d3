/*
 * Extends SC_Base with an itemType string, an itemCount and an isReserved flag.
 */
using System;

[Serializable]
public class SC_TodayGift : SC_Base
{
    public string itemType;
    public long itemCount;
    public bool isReserved;
}
