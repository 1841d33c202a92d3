/// <summary>
/// Ground bait rows as the throw reads their bonuses.
/// </summary>
public class VirtualGroundBaitsDAO
{
	public class GroundBait
	{
		public string option_grade;
		public string option_rare;
	}

	public GroundBait readGroundBaitByIdx(int uidx, long idx, out eServerError error)
	{
		TBGroundBait tb = TableManager.Instance.GetGroundBait(idx);
		if (null == tb)
		{
			error = eServerError.ERR_GROUND_BAIT_NOT_EXIST;
			return null;
		}

		error = eServerError.ERR_NONE;
		return new GroundBait { option_grade = tb.OptionGrade, option_rare = tb.OptionRare };
	}
}
