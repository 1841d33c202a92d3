/// <summary>
/// Chance of each rare level on a map, loaded by TableManager.
/// </summary>
public class TBFishRareProbability
{
    public int MapIdx { get; set; }
    public int Rare { get; set; }
    public double Probability { get; set; }
}
