/// <summary>
/// Fish bait rows as the throw reads their bonuses.
/// </summary>
public class VirtualFishBaitsDAO
{
	public class FishBait
	{
		public string option_grade;
		public string option_rare;
	}

	public FishBait readFishBaitByIdx(int uidx, long idx, out eServerError error)
	{
		TBFishBait tb = TableManager.Instance.GetFishBait(idx);
		if (null == tb)
		{
			error = eServerError.ERR_FISH_BAIT_NOT_EXIST;
			return null;
		}

		error = eServerError.ERR_NONE;
		return new FishBait { option_grade = tb.OptionGrade, option_rare = tb.OptionRare };
	}
}
