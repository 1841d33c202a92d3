/// <summary>
/// Aquarium row loaded by TableManager.
/// </summary>
public class TBAquarium
{
    public long Idx { get; set; }
    public long DefaultScale { get; set; }
    public long MaxScale { get; set; }
    /// <summary>
    /// Room one extend adds.
    /// </summary>
    public long AddScale { get; set; }
    /// <summary>
    /// Prices in gold (g) or cash (c).
    /// </summary>
    public string PriceType { get; set; }
    public long Price { get; set; }
    public string AddPriceType { get; set; }
    public long AddPrice { get; set; }
}
