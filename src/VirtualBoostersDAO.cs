/// <summary>
/// Boost item rows as the throw reads them.
/// </summary>
public class VirtualBoostersDAO
{
	public class Booster
	{
		public long type;
		public long value;
	}

	public Booster readBoosterByIdx(int uidx, long idx, out eServerError error)
	{
		TBBoostItem tb = TableManager.Instance.GetBoostItem(idx);
		if (null == tb)
		{
			error = eServerError.ERR_BOOST_NOT_EXIST;
			return null;
		}

		error = eServerError.ERR_NONE;
		return new Booster { type = tb.Type, value = tb.Value };
	}
}
