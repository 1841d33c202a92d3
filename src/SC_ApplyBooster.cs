/*
 * Extends SC_Base with an int boosterType and a long expireTick.
 */
using System;

[Serializable]
public class SC_ApplyBooster : SC_Base
{
    public int boosterType;
    public long expireTick;
}
