#region

using System;
using System.Collections.Generic;
using System.Linq;

#endregion

/// <summary>
/// The player's aquariums.
/// </summary>
public class VirtualUserAquariumsDAO
{
	/// <summary>
	/// The first aquarium with room and how much room it has; idx 0 and no room when all are full.
	/// </summary>
	public VirtualUserAquariumDB.EmptyUserAquarium getEmptyUserAquariumIdx(int uidx)
	{
		var empty = new VirtualUserAquariumDB.EmptyUserAquarium();
		var aquarium = VirtualUserAquariumDB.get().aquariums.FirstOrDefault(a => a.cur_scale < a.scale);
		if (null != aquarium)
		{
			empty.idx = aquarium.idx;
			empty.scale = aquarium.scale - aquarium.cur_scale;
		}

		return empty;
	}

	public List<VirtualUserAquariumDB.Aquarium> readUserAquariums(int uidx)
	{
		return VirtualUserAquariumDB.get().aquariums;
	}

	/// <summary>
	/// The player's aquarium of that idx; null when the player has none.
	/// </summary>
	public VirtualUserAquariumDB.Aquarium readUserAquariumByIdx(int uidx, long idx)
	{
		return readUserAquariums(uidx).FirstOrDefault(a => a.idx == idx);
	}

	/// <summary>
	/// Whether the player already has the aquarium of that table row.
	/// </summary>
	public bool checkBoughtAquarium(int uidx, long aquariumIdx)
	{
		return readUserAquariums(uidx).Any(a => a.aquarium_idx == aquariumIdx);
	}

	/// <summary>
	/// Pays the price and adds the aquarium; returns its idx.
	/// </summary>
	public long buyUserAquarium(int uidx, TBAquarium tbAquarium)
	{
		pay(tbAquarium.PriceType, tbAquarium.Price);

		VirtualUserAquariumDB db = VirtualUserAquariumDB.get();
		VirtualUserAquariumDB.Aquarium aquarium = VirtualUserAquariumDB.createAquarium(tbAquarium.Idx);
		db.aquariums.Add(aquarium);
		VirtualDB.update(db);

		return aquarium.idx;
	}

	/// <summary>
	/// Pays the extend price and adds the row's AddScale, up to its MaxScale.
	/// </summary>
	public void extendAquariumScale(int uidx, long idx, TBAquarium tbAquarium)
	{
		pay(tbAquarium.AddPriceType, tbAquarium.AddPrice);

		VirtualUserAquariumDB.Aquarium aquarium = readUserAquariumByIdx(uidx, idx);
		aquarium.scale = (int) Math.Min(tbAquarium.MaxScale, aquarium.scale + tbAquarium.AddScale);
		aquarium.updated = DateTime.Now.ToString();
		VirtualDB.update(VirtualUserAquariumDB.get());
	}

	private void pay(string priceType, long price)
	{
		VirtualUserGameDB game = VirtualUserGameDB.get();
		game.addItem(priceType, (int) -price);
		VirtualDB.update(game);
	}
}
