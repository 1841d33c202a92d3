/// <summary>
/// Chance of each fish grade (1 d to 7 sss), loaded by TableManager; Key is the grade's bonus key.
/// </summary>
public class TBFishGradeProbability
{
    public int Grade { get; set; }
    public string Key { get; set; }
    public double Probability { get; set; }
}
