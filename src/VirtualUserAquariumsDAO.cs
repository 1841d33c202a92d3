#region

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
}
