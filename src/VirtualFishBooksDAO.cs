#region

using System.Collections.Generic;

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
}
