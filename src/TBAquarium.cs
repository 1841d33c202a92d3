/// <summary>
/// Aquarium row loaded by TableManager.
/// </summary>
public class TBAquarium
{
    public long Idx { get; set; }
    public long DefaultScale { get; set; }
}
