using System;

/// <summary>
/// The reward kind varies, so reward_count must be read together with reward_type.
/// </summary>
[Serializable]
public class SC_AdsFreeGift : SC_Base
{
	public long reward_count;
    public string reward_type;	//GOLD, CASH, HOOK, Material
	public int  cash;
	public long gold;
	public int  hook;
}
