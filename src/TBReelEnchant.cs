/// <summary>
/// Reel enchant row loaded by TableManager: the reel it belongs to and its durability.
/// </summary>
public class TBReelEnchant
{
    public long Idx { get; set; }
    public long ReelIdx { get; set; }
    public long Durability { get; set; }
    public long OptionGold { get; set; }
    public long OptionExp { get; set; }
    public long OptionFeverSkill { get; set; }
}
