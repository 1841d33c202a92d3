/*
 * Adds to CS_Base a list of long map indexes that starts empty.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class CS_CaughtFish : CS_Base
{
    public List<long> mapIdx = new List<long>();
}
