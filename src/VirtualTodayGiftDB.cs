/*
 * Holds a user's today-gift state: the last receive date and count, plus a reservation flag and
 * date, with dates kept as strings. checkReserve clears the receive count unless a reservation is
 * under 48 hours old. checkReceived returns 1 when the last receive date is today, otherwise 0.
 */
#region

using System;

#endregion

[Serializable]
public class VirtualTodayGiftDB : VirtualDB
{
	public int user_idx;
	public string recvTodayGiftDate;
	public int recvTodayGiftCount;
	public bool isReserved;
	public string reserveDate;

	public override string dbKey
	{
		get { return "TodayGiftDB"; }
	}

	public static VirtualTodayGiftDB get()
	{
		return get<VirtualTodayGiftDB>("TodayGiftDB");
	}

	public static VirtualTodayGiftDB create(int uidx)
	{
		var db = new VirtualTodayGiftDB();
		db.user_idx = uidx;

		create(db);

		return db;
	}

	public void checkReserve()
	{
		if (true == isReserved)
		{
			var reserveDateTime = DateTime.Parse(reserveDate);
			var intervalTimeSpan = DateTime.Now - reserveDateTime;
			var intervalHour = intervalTimeSpan.TotalHours;
			// For example, a reservation made 50 hours ago gives 50 >= 48, so the count and the
			// reservation are cleared, while at 47 hours both are kept.
			if (48 <= intervalHour)
			{
				recvTodayGiftCount = 0;
				isReserved = false;
			}
		}
		else
		{
			recvTodayGiftCount = 0;
		}
	}

	public int checkReceived()
	{
		if (true == string.IsNullOrEmpty(recvTodayGiftDate))
		{
			return 0;
		}

		var reserveDateTime = DateTime.Parse(recvTodayGiftDate);
		if (reserveDateTime == DateTime.Today)
		{
			return 1;
		}
		return 0;
	}
}
