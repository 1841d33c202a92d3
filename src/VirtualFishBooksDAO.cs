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
	/// When a fish caught for the first time completes its map's book (every fish of the map caught
	/// there), the map gets a new alert.
	/// </summary>
	public void checkCompleteFishBook(int uidx, SC_FishingThrow.Fish fish, out eServerError error)
	{
		error = eServerError.ERR_NONE;
		if (1 != fish.new_)
		{
			return;
		}

		List<TBFish> mapFishes = TableManager.Instance.getFishesByMap(fish.map_idx);
		VirtualLogUserCaughtFishDB.Fish caught = VirtualLogUserCaughtFishDB.get().fishes.FirstOrDefault(f => f.map_idx == fish.map_idx);
		if (0 == mapFishes.Count || null == caught || false == mapFishes.All(f => caught.infos.Any(info => info.fish_idx == f.Idx)))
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
