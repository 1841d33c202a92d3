using System;
using System.Collections.Generic;

/// <summary>
/// Auto throw reply, shaped as the throw reply.
/// </summary>
[Serializable]
public class SC_FishingAuto : SC_Base
{
    public SC_FishingThrow.Equipped equipped = new SC_FishingThrow.Equipped();
    public SC_FishingThrow.Fish fish = new SC_FishingThrow.Fish();
    public List<SC_FishingThrow.Best> best = new List<SC_FishingThrow.Best>();
}
