/*
 * Adds one int, boosterType, to CS_Base; it defaults to zero.
 */
using System;

[Serializable]
public class CS_ApplyBooster : CS_Base
{
    public int boosterType;
}
