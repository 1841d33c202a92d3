/// <summary>
/// Declares CS_AdsLevelUp with no added fields, and SC_AdsLevelUp, which holds only an int isGift.
/// </summary>
public class CS_AdsLevelUp : CS_Base
{
}

public class SC_AdsLevelUp : SC_Base
{
	public int isGift;
}
