/// <summary>
/// The player's account record as the handlers reach it.
/// </summary>
public class VirtualUserDAO
{
}
