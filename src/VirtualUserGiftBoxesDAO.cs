#region

using System.Linq;

#endregion

/// <summary>
/// The player's gift box.
/// </summary>
public class VirtualUserGiftBoxesDAO
{
	/// <summary>
	/// Gifts not yet taken.
	/// </summary>
	public int readUserGiftsCount(int uidx)
	{
		return VirtualUserGiftBoxDB.get().giftBoxes.Count(gift => "y" != gift.deleted);
	}
}
