/// <summary>
/// Rod enchant rows as the throw reads their bonuses.
/// </summary>
public class VirtualRodEnchantsDAO
{
	/// <summary>
	/// Holds the power skill, grade and rare columns of one rod enchant table row.
	/// </summary>
	public class RodEnchant
	{
		public long option_power_skill;
		public string option_grade;
		public string option_rare;
	}

	public RodEnchant readRodEnchantByIdx(int uidx, long idx, out eServerError error)
	{
		TBRodEnchant tb = TableManager.Instance.GetRodEnchant(idx);
		// A missing row gives ERR_ROD_NOT_EXIST and null; uidx is never read.
		if (null == tb)
		{
			error = eServerError.ERR_ROD_NOT_EXIST;
			return null;
		}

		error = eServerError.ERR_NONE;
		// Copies the power skill, grade and rare options out of the table row.
		return new RodEnchant { option_power_skill = tb.OptionPowerSkill, option_grade = tb.OptionGrade, option_rare = tb.OptionRare };
	}
}
