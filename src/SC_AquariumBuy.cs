using System;
using System.Collections.Generic;

/// <summary>
/// Aquarium purchase reply: the balances after it and the aquariums.
/// </summary>
[Serializable]
public class SC_AquariumBuy : SC_Base
{
    public int cash;
    public long gold;
    public List<SC_Aquariums.Aquarium> aquariums = new List<SC_Aquariums.Aquarium>();
}
