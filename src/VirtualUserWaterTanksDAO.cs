#region

using System;
using System.Collections.Generic;
using System.Linq;

#endregion

/// <summary>
/// The fish kept in the player's aquariums; a fish is full grown once its max_date has come.
/// </summary>
public class VirtualUserWaterTanksDAO
{
	private List<VirtualUserWaterTankDB.WaterTank> readLiveFishes()
	{
		return VirtualUserWaterTankDB.get().waterTanks.Where(tank => "y" != tank.deleted).ToList();
	}

	/// <summary>
	/// A fish whose aquarium is gone is taken out, and each aquarium's count is set to the fish it
	/// really holds. Saves only when something changed.
	/// </summary>
	public void checkInvalidAquariumWaterTankFishDB()
	{
		VirtualUserWaterTankDB tankDB = VirtualUserWaterTankDB.get();
		VirtualUserAquariumDB aquariumDB = VirtualUserAquariumDB.get();
		bool tankChanged = false;
		bool aquariumChanged = false;

		foreach (VirtualUserWaterTankDB.WaterTank tank in readLiveFishes())
		{
			if (false == aquariumDB.aquariums.Any(a => a.idx == tank.user_aquarium_idx))
			{
				tank.deleted = "y";
				tankChanged = true;
			}
		}

		foreach (VirtualUserAquariumDB.Aquarium aquarium in aquariumDB.aquariums)
		{
			int count = readLiveFishes().Count(tank => tank.user_aquarium_idx == aquarium.idx);
			if (aquarium.cur_scale != count)
			{
				aquarium.cur_scale = count;
				aquariumChanged = true;
			}
		}

		if (tankChanged)
		{
			VirtualDB.update(tankDB);
		}
		if (aquariumChanged)
		{
			VirtualDB.update(aquariumDB);
		}
	}

	/// <summary>
	/// How many kept fish are full grown.
	/// </summary>
	public int readMaxSizeFishCount(int uidx)
	{
		return readLiveFishes().Count(tank => false == string.IsNullOrEmpty(tank.max_date) && DateTime.Parse(tank.max_date) <= DateTime.Now);
	}
}
