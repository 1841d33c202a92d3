/// <summary>
/// The item of a kind the player has equipped; IsUse false when none is.
/// </summary>
public class EquipItem
{
    public bool IsUse;
    public long ItemIdx;
}
