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
}
