#region

using System;

#endregion

/// <summary>
/// Selling what the player caught.
/// </summary>
public class VirtualUserFishesDAO
{
	/// <summary>
	/// Pays the catch's gold and exp: twice the gold for an ad, twice either under its booster,
	/// the boost event's percent on the gold; levels up from the level table and logs the catch.
	/// isGift tells that the sale reached a new level, whose gift the player may then take.
	/// </summary>
	public void sellCaughtFish(int uidx, SC_FishingThrow.Fish fish, int adReward, int boostEventValue, out bool isGift, out eServerError error)
	{
		VirtualBoosterDB booster = VirtualBoosterDB.get();
		VirtualUserGameDB game = VirtualUserGameDB.get();

		long gold = fish.gold;
		if (1 == adReward)
		{
			gold *= 2;
		}
		if (booster.isApply(Global.eBooster.Gold))
		{
			gold *= 2;
		}
		gold += gold * boostEventValue / 100;

		long exp = fish.exp;
		if (booster.isApply(Global.eBooster.Exp))
		{
			exp *= 2;
		}

		game.gold += gold;
		isGift = new VirtualUserGameDAO().addExp(uidx, exp);
		new VirtualLogUserCaughtFishesDAO().addCaughtFish(uidx, fish);

		error = eServerError.ERR_NONE;
	}
}
