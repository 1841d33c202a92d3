/*
 * Extends SC_Base with cash and gold, plus an initially empty list of SC_Aquariums.Aquarium
 * entries.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class SC_AquariumExtend : SC_Base
{
	public int                    cash;
	public long                   gold;
	public List<SC_Aquariums.Aquarium> aquariums = new List<SC_Aquariums.Aquarium>(); 
}
