/*
 * Extends SC_Base with a single int isGift.
 */
using System;

[Serializable]
public class SC_GetStarterGift : SC_Base
{
    public int isGift;
}
