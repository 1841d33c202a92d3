/// <summary>
/// Evolution table rows.
/// </summary>
public class VirtualEvolutionMaterialsDAO
{
	/// <summary>
	/// The evolution of the tool (type and enchant row); ERR_CAN_NOT_EVOLVE_ITEM when it has none.
	/// </summary>
	public TBEvolutionMaterial readEvolutionMaterialsByTypeAndIdx(int uidx, string itemType, long itemIdx, out eServerError error)
	{
		TBEvolutionMaterial tb = TableManager.Instance.getEvolutionMaterial(itemType, itemIdx);
		error = null == tb ? eServerError.ERR_CAN_NOT_EVOLVE_ITEM : eServerError.ERR_NONE;
		return tb;
	}
}
