/// <summary>
/// The range of each ad reward, from the globals ads_reward_gold, _hook and _cash ("min|max").
/// </summary>
public class VirtualAdsRewardsDAO
{
	public void readGoldReward(int uidx, out int min, out int max, out eServerError error)
	{
		read("ads_reward_gold", out min, out max, out error);
	}

	public void readHookReward(int uidx, out int min, out int max, out eServerError error)
	{
		read("ads_reward_hook", out min, out max, out error);
	}

	public void readCashReward(int uidx, out int min, out int max, out eServerError error)
	{
		read("ads_reward_cash", out min, out max, out error);
	}

	private void read(string key, out int min, out int max, out eServerError error)
	{
		string[] range = TableManager.Instance.GetGlobalStr(key).Split('|');
		min = int.Parse(range[0]);
		max = int.Parse(range[1]);
		error = eServerError.ERR_NONE;
	}
}
