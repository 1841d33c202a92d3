using System;
using System.Collections.Generic;

/// <summary>
/// Reply after selling kept fish: the balances and the aquarium's fish left.
/// </summary>
[Serializable]
public class SC_FishSellAll : SC_Base
{
    public int cash;
    public long gold;
    public List<SC_Fishes.Fish> fishes = new List<SC_Fishes.Fish>();
}
