/// <summary>
/// The player's game record (level, currencies, counters) as the handlers read and change it.
/// </summary>
public class VirtualUserGameDAO
{
	public VirtualUserGameDB readUserGame(int uidx)
	{
		return VirtualUserGameDB.get();
	}
}
