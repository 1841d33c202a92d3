/// <summary>
/// Reel enchant rows as the throw reads their bonuses.
/// </summary>
public class VirtualReelEnchantsDAO
{
	/// <summary>
	/// Holds the three bonus columns of one reel enchant table row.
	/// </summary>
	public class ReelEnchant
	{
		public long option_gold;
		public long option_exp;
		public long option_fever_skill;
	}

	public ReelEnchant readReelEnchantByIdx(int uidx, long idx, out eServerError error)
	{
		TBReelEnchant tb = TableManager.Instance.GetReelEnchant(idx);
		// A missing row gives ERR_REEL_NOT_EXIST and null; uidx is never read.
		if (null == tb)
		{
			error = eServerError.ERR_REEL_NOT_EXIST;
			return null;
		}

		error = eServerError.ERR_NONE;
		// Copies the gold, exp and fever skill bonuses out of the table row.
		return new ReelEnchant { option_gold = tb.OptionGold, option_exp = tb.OptionExp, option_fever_skill = tb.OptionFeverSkill };
	}
}
