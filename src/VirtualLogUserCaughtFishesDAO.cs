#region

using System.Collections.Generic;
using System.Linq;

#endregion

/// <summary>
/// The player's caught-fish log and the catch waiting to be sold.
/// </summary>
public class VirtualLogUserCaughtFishesDAO
{
	/// <summary>
	/// Log rows that name no fish are dropped. Saves only when something changed.
	/// </summary>
	public void checkInvalidCaughtFishDB()
	{
		VirtualLogUserCaughtFishDB db = VirtualLogUserCaughtFishDB.get();
		int removed = 0;
		foreach (VirtualLogUserCaughtFishDB.Fish fish in db.fishes)
		{
			removed += fish.infos.RemoveAll(info => 0 == info.fish_idx);
		}

		if (0 < removed)
		{
			VirtualDB.update(db);
		}
	}

	/// <summary>
	/// How many kinds of fish the player has caught on the map.
	/// </summary>
	public int readCaughtFishSpeciesCountByMap(int uidx, int mapIdx)
	{
		return readCaughtFishesByMap(uidx, mapIdx).Select(info => info.fish_idx).Distinct().Count();
	}

	/// <summary>
	/// The biggest logged catch of the fish; null before its first catch.
	/// </summary>
	public VirtualLogUserCaughtFishDB.Fish.Info readMaxSizeFishLogByFishIdx(int uidx, long fishIdx)
	{
		return VirtualLogUserCaughtFishDB.get().fishes.SelectMany(f => f.infos).Where(info => info.fish_idx == fishIdx).OrderByDescending(info => info.size).FirstOrDefault();
	}

	public void saveTempCaughtFish(int uidx, SC_FishingThrow.Fish fish)
	{
		VirtualLogUserCaughtFishDB.get().saveTempCaughtFish(fish);
	}

	/// <summary>
	/// The catch waiting to be sold; null when there is none.
	/// </summary>
	public SC_FishingThrow.Fish readTempCaughtFish(int uidx)
	{
		SC_FishingThrow.Fish fish = VirtualLogUserCaughtFishDB.get().readTempCaughtFish();
		return 0 == fish.fish_idx ? null : fish;
	}

	public void deleteTempCaughtFish(int uidx)
	{
		VirtualLogUserCaughtFishDB.get().deleteTempCaughtFish(uidx);
	}

	/// <summary>
	/// Logs a sold catch under its map: one row per fish and grade, counting catches and keeping
	/// the biggest size.
	/// </summary>
	public void addCaughtFish(int uidx, SC_FishingThrow.Fish caught)
	{
		VirtualLogUserCaughtFishDB db = VirtualLogUserCaughtFishDB.get();
		VirtualLogUserCaughtFishDB.Fish fish = db.fishes.FirstOrDefault(f => f.map_idx == caught.map_idx);
		if (null == fish)
		{
			fish = new VirtualLogUserCaughtFishDB.Fish { map_idx = caught.map_idx };
			db.fishes.Add(fish);
		}

		VirtualLogUserCaughtFishDB.Fish.Info info = fish.infos.FirstOrDefault(i => i.fish_grade_idx == caught.fish_grade_idx);
		if (null == info)
		{
			info = new VirtualLogUserCaughtFishDB.Fish.Info { user_idx = uidx, fish_idx = caught.fish_idx, grade = caught.grade, fish_grade_idx = caught.fish_grade_idx, map_idx = caught.map_idx };
			fish.infos.Add(info);
		}

		info.caught_count++;
		if (info.size < caught.size)
		{
			info.size = caught.size;
		}

		VirtualDB.update(db);
	}

	/// <summary>
	/// Kinds of fish caught, map by map.
	/// </summary>
	public List<SC_FishBook.FishCount> readCaughtFishSpeciesCountPerMapGroup(int uidx)
	{
		return VirtualLogUserCaughtFishDB.get().fishes.Select(f => new SC_FishBook.FishCount
		{
			map_idx = f.map_idx,
			fish_count = readCaughtFishSpeciesCountByMap(uidx, f.map_idx)
		}).ToList();
	}

	public List<VirtualLogUserCaughtFishDB.Fish.Info> readCaughtFishesByMap(int uidx, int mapIdx)
	{
		VirtualLogUserCaughtFishDB.Fish fish = VirtualLogUserCaughtFishDB.get().fishes.FirstOrDefault(f => f.map_idx == mapIdx);
		return null == fish ? new List<VirtualLogUserCaughtFishDB.Fish.Info>() : fish.infos;
	}

	/// <summary>
	/// ERR_CAN_NOT_REWARD unless every one of the fish was caught on the map at the grade or above.
	/// </summary>
	public void checkCaughtFishByIdxArrayAndGrade(int uidx, int mapIdx, List<long> fishIdxs, int grade, out eServerError error)
	{
		List<VirtualLogUserCaughtFishDB.Fish.Info> caught = readCaughtFishesByMap(uidx, mapIdx);
		bool all = fishIdxs.All(fishIdx => caught.Any(info => info.fish_idx == fishIdx && info.grade >= grade));
		error = all ? eServerError.ERR_NONE : eServerError.ERR_CAN_NOT_REWARD;
	}
}
