/*
 * Manages a player's kept fish in the water-tank store, where a row whose deleted is "y" counts as
 * gone; every read works on the remaining live rows. Reads list fish per aquarium, count fully
 * grown fish by comparing max_date with the local clock, and find the earliest growth date.
 * Selling adds each fish's grade gold to the game store, marks the fish deleted and lowers its
 * aquarium's cur_scale, then saves all three stores. A repair pass removes fish whose aquarium is
 * missing and recounts every aquarium's cur_scale from the live rows.
 */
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
	/// <summary>
	/// A slim copy of a fish row with just the keys a sale needs.
	/// </summary>
	public class UserFish
	{
		public long idx;
		public long user_aquarium_idx;
		public long fish_grade_idx;
	}

	/// <summary>
	/// Every deleted value other than "y", null included, counts as live. The list is new, but its
	/// items are the stored row objects, so changing them changes the store's data.
	/// </summary>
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

		// Orphans are marked in this first pass, before the recount below.
		foreach (VirtualUserWaterTankDB.WaterTank tank in readLiveFishes())
		{
			if (false == aquariumDB.aquariums.Any(a => a.idx == tank.user_aquarium_idx))
			{
				tank.deleted = "y";
				tankChanged = true;
			}
		}

		// Re-read after marking, so fish deleted just above are not counted; an aquarium with no
		// live fish gets 0.
		List<VirtualUserWaterTankDB.WaterTank> live = readLiveFishes();
		foreach (VirtualUserAquariumDB.Aquarium aquarium in aquariumDB.aquariums)
		{
			int count = live.Count(tank => tank.user_aquarium_idx == aquarium.idx);
			if (aquarium.cur_scale != count)
			{
				aquarium.cur_scale = count;
				aquariumChanged = true;
			}
		}

		// Each store is saved only if its own pass changed something, so a consistent player
		// causes no writes.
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
		return readLiveFishes().Count(isMaxSize);
	}

	/// <summary>
	/// A null or empty max_date never counts as grown. The text is parsed with the current culture
	/// and compared with local time, so a date equal to now counts as grown. Text that does not
	/// parse throws FormatException.
	/// </summary>
	private static bool isMaxSize(VirtualUserWaterTankDB.WaterTank tank)
	{
		return false == string.IsNullOrEmpty(tank.max_date) && DateTime.Parse(tank.max_date) <= DateTime.Now;
	}

	/// <summary>
	/// Gives one entry for every aquarium, including those with 0 grown fish; the live rows are
	/// read once and shared by all the counts.
	/// </summary>
	public List<SC_Aquariums.MaxFish> readMaxSizeFishCountPerAquarium(int uidx)
	{
		List<VirtualUserWaterTankDB.WaterTank> live = readLiveFishes();
		return VirtualUserAquariumDB.get().aquariums.Select(a => new SC_Aquariums.MaxFish
		{
			user_aquarium_idx = a.idx,
			count = live.Count(tank => tank.user_aquarium_idx == a.idx && isMaxSize(tank))
		}).ToList();
	}

	/// <summary>
	/// A sold (deleted) fish reports ERR_USER_FISH_NOT_EXIST just like an unknown idx.
	/// </summary>
	public UserFish readUserFishInfoByIdx(int uidx, long idx, out eServerError error)
	{
		VirtualUserWaterTankDB.WaterTank tank = readLiveFishes().FirstOrDefault(t => t.idx == idx);
		if (null == tank)
		{
			error = eServerError.ERR_USER_FISH_NOT_EXIST;
			return null;
		}

		error = eServerError.ERR_NONE;
		return new UserFish { idx = tank.idx, user_aquarium_idx = tank.user_aquarium_idx, fish_grade_idx = tank.fish_grade_idx };
	}

	public List<SC_Fishes.Fish> readUserFishesByUserAquarium(int uidx, long userAquariumIdx)
	{
		return readLiveFishes().Where(tank => tank.user_aquarium_idx == userAquariumIdx).Select(tank => new SC_Fishes.Fish
		{
			idx = tank.idx,
			user_aquarium_idx = tank.user_aquarium_idx,
			fish_grade_idx = tank.fish_grade_idx,
			fish_idx = tank.fish_idx,
			grade = tank.grade,
			exp = tank.exp,
			size = tank.size,
			map_idx = tank.map_idx,
			max_date = tank.max_date
		}).ToList();
	}

	/// <summary>
	/// Sells a kept fish for its grade's gold; its aquarium gets the room back.
	/// </summary>
	public void sellFishByUserFishIdx(int uidx, UserFish userFish, out eServerError error)
	{
		// If the fish was already sold, the list is empty: sell then adds no gold but still saves,
		// and the error stays ERR_NONE.
		sell(readLiveFishes().Where(tank => tank.idx == userFish.idx).ToList());
		error = eServerError.ERR_NONE;
	}

	public void sellAllFishesByAquariumIdx(int uidx, long userAquariumIdx, out eServerError error)
	{
		// The aquarium must exist before any fish are sold; if it does not, nothing is sold or
		// saved.
		if (null == new VirtualUserAquariumsDAO().readUserAquariumByIdx(uidx, userAquariumIdx))
		{
			error = eServerError.ERR_USER_AQUARIUM_NOT_EXIST;
			return;
		}

		sell(readLiveFishes().Where(tank => tank.user_aquarium_idx == userAquariumIdx).ToList());
		error = eServerError.ERR_NONE;
	}

	public void sellMaxSizeFishes(int uidx, long userAquariumIdx, out eServerError error)
	{
		if (null == new VirtualUserAquariumsDAO().readUserAquariumByIdx(uidx, userAquariumIdx))
		{
			error = eServerError.ERR_USER_AQUARIUM_NOT_EXIST;
			return;
		}

		// Only fully grown fish, judged by isMaxSize, are sold from this aquarium.
		sell(readLiveFishes().Where(tank => tank.user_aquarium_idx == userAquariumIdx && isMaxSize(tank)).ToList());
		error = eServerError.ERR_NONE;
	}

	/// <summary>
	/// Gold rises by each fish's grade Gold, or 0 when the grade has no table row; for example, two
	/// fish worth 30 and 50 add 80. The three stores are saved once after the loop, and always,
	/// even when the list is empty.
	/// </summary>
	private void sell(List<VirtualUserWaterTankDB.WaterTank> tanks)
	{
		VirtualUserGameDB game = VirtualUserGameDB.get();
		foreach (VirtualUserWaterTankDB.WaterTank tank in tanks)
		{
			TBFishGrade fishGrade = TableManager.Instance.GetFishGrade(tank.fish_grade_idx);
			game.gold += null == fishGrade ? 0 : fishGrade.Gold;
			tank.deleted = "y";

			VirtualUserAquariumDB.Aquarium aquarium = new VirtualUserAquariumsDAO().readUserAquariumByIdx(0, tank.user_aquarium_idx);
			if (null != aquarium)
			{
				// Each sold fish frees one place; Math.Max keeps cur_scale from dropping below 0
				// if it was already out of step.
				aquarium.cur_scale = Math.Max(0, aquarium.cur_scale - 1);
			}
		}

		VirtualDB.update(game);
		VirtualDB.update(VirtualUserWaterTankDB.get());
		VirtualDB.update(VirtualUserAquariumDB.get());
	}

	/// <summary>
	/// When the first kept fish is full grown; empty when no kept fish has a date.
	/// </summary>
	public string readMinimumMaxDateByWaterTank(int uidx)
	{
		// Sorts by the parsed date rather than the text, so differently written dates still
		// compare in time order. OrderBy is stable, so ties keep stored order, and the chosen
		// row's max_date text is returned unchanged.
		VirtualUserWaterTankDB.WaterTank first = readLiveFishes().Where(tank => false == string.IsNullOrEmpty(tank.max_date)).OrderBy(tank => DateTime.Parse(tank.max_date)).FirstOrDefault();
		return null == first ? string.Empty : first.max_date;
	}
}
