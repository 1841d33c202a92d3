#region

using System.Collections.Generic;
using System.Linq;

#endregion

/// <summary>
/// The player's fish book.
/// </summary>
public class VirtualFishBooksDAO
{
	/// <summary>
	/// The maps whose fish book has something new.
	/// </summary>
	public List<int> readFishBookNewAlert(int uidx)
	{
		return new List<int>(VirtualFishBookDB.get().newMapIdx);
	}

	/// <summary>
	/// When a sold fish, logged on its map for the first time, completes its map's book (every fish
	/// of the map caught there), the map gets a new alert.
	/// </summary>
	public void checkCompleteFishBook(int uidx, SC_FishingThrow.Fish fish, out eServerError error)
	{
		error = eServerError.ERR_NONE;
		List<VirtualLogUserCaughtFishDB.Fish.Info> caught = new VirtualLogUserCaughtFishesDAO().readCaughtFishesByMap(uidx, fish.map_idx);
		if (1 != caught.Where(info => info.fish_idx == fish.fish_idx).Sum(info => info.caught_count))
		{
			return;
		}

		List<TBFish> mapFishes = TableManager.Instance.getFishesByMap(fish.map_idx);
		if (0 == mapFishes.Count || false == mapFishes.All(f => caught.Any(info => info.fish_idx == f.Idx)))
		{
			return;
		}

		VirtualFishBookDB book = VirtualFishBookDB.get();
		if (false == book.newMapIdx.Contains(fish.map_idx))
		{
			book.newMapIdx.Add(fish.map_idx);
			VirtualDB.update(book);
		}
	}

	public void removeNewAlert(int uidx)
	{
		VirtualFishBookDB book = VirtualFishBookDB.get();
		book.newMapIdx.Clear();
		VirtualDB.update(book);
	}

	public TBFishBook readFishBookByIdx(int uidx, long idx, out eServerError error)
	{
		TBFishBook fishBook = TableManager.Instance.GetFishBook(idx);
		error = null == fishBook ? eServerError.ERR_NOT_EXIST_FISH_DOCUMENT : eServerError.ERR_NONE;
		return fishBook;
	}
}
