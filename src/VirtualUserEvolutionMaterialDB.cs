/*
 * Counts a user's evolution materials by material index. addItem adds to the count of the entry
 * with the given index, or appends a new entry when none exists. Each index therefore appears once
 * as long as all additions go through addItem.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;

#endregion

[Serializable]
public class VirtualUserEvolutionMaterialDB : VirtualUserDB
{
	public List<EvolutionMaterial> materials;

	public override string dbKey
	{
		get { return "UserEvolutionMaterialDB"; }
	}

	public static VirtualUserEvolutionMaterialDB create(int uidx)
	{
		var db = new VirtualUserEvolutionMaterialDB();
		db.materials = new List<EvolutionMaterial>();

		create(db);

		return db;
	}

	/// <summary>
	/// new hides the inherited get, which loads the record under the UserDB key, so this version
	/// loads by its own key instead.
	/// </summary>
	public static new VirtualUserEvolutionMaterialDB get()
	{
		return get<VirtualUserEvolutionMaterialDB>("UserEvolutionMaterialDB");
	}

	public void addItem(long materialIdx, long materialCount)
	{
		var material = materials.Where(m => m.material_idx == materialIdx).FirstOrDefault();
		if (null == material)
		{
			material = new EvolutionMaterial();
			material.material_idx = materialIdx;
			material.material_count = materialCount;
			materials.Add(material);
		}
		else
		{
			material.material_count += materialCount;
		}
	}

	[Serializable]
	public class EvolutionMaterial
	{
		public long material_idx;
		public long material_count;
	}
}
