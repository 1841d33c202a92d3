/// <summary>
/// The tool of a kind the player has equipped (its enchant row); IsUse false when none is.
/// </summary>
public class EquipTool
{
    public bool IsUse;
    public long ItemIdx;
}
