#region

using System.Collections.Generic;

#endregion

/// <summary>
/// The evolution materials the player owns.
/// </summary>
public class VirtualUserEvolutionMaterialsDAO
{
	public List<VirtualUserEvolutionMaterialDB.EvolutionMaterial> readUserEvolutionMaterials(int uidx)
	{
		return VirtualUserEvolutionMaterialDB.get().materials;
	}
}
