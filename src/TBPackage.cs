/// <summary>
/// Package offer row loaded by TableManager: its place in a chain, buy limit (below 0 is unlimited), cooldown in seconds and the levels it is offered at.
/// </summary>
public class TBPackage
{
    public long packageIdx { get; set; }
    public long prevPackageIdx { get; set; }
    public long nextPackageIdx { get; set; }
    public long storeIdx { get; set; }
    public int maxBuyCount { get; set; }
    public long coolTime { get; set; }
    public int reactiveCount { get; set; }
    /// <summary>
    /// Offered at all; place is where (UIPackage.ePlace flags).
    /// </summary>
    public bool active { get; set; }
    public int place { get; set; }
    public string nameCode { get; set; }
    public string spriteName { get; set; }
    public string maskSpriteName { get; set; }
    public string iconPrefab { get; set; }
    public int minLevel { get; set; }
    public int maxLevel { get; set; }

    /// <summary>
    /// A maxLevel of 0 has no upper bound.
    /// </summary>
    public bool isValidLevel(long level)
    {
        return level >= minLevel && (0 == maxLevel || level <= maxLevel);
    }
}
