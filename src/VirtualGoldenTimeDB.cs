/*
 * Keeps a golden time schedule: activeTick marks when the current golden time began, goldenTimeIdx
 * picks its table entry, and isReceived tracks the reward. checkActiveTick restarts the schedule
 * at the current time once the configured interval has elapsed. A restart also clears isReceived
 * and draws a new index.
 */
using UnityEngine;
using System;

[Serializable]
public class VirtualGoldenTimeDB : VirtualDB
{
	public long activeTick;		// active 되어지는 시간
	public long goldenTimeIdx;
	public bool isReceived;

	public override string dbKey { get { return VirtualDBKeys.GoldenTimeDB; } }

	public static VirtualGoldenTimeDB create(int uidx)
	{
		VirtualGoldenTimeDB db = new VirtualGoldenTimeDB();

		db.checkActiveTick();

		create<VirtualGoldenTimeDB>(db);

		return db;
	}

	public static VirtualGoldenTimeDB get() { return get<VirtualGoldenTimeDB>(VirtualDBKeys.GoldenTimeDB); }

	void setActiveTick(long tick)
	{
		activeTick = tick;

		isReceived = false;

		setRandGoldenTimeIdx();
	}

	void setRandGoldenTimeIdx()
	{
		// Passes the current index to the table and keeps it unchanged if the table returns null.
		TBGoldenTime info = TableManager.Instance.getRandGoldenTime(goldenTimeIdx);

		if (info == null)
			return;

		goldenTimeIdx = info.Idx;
	}

	public void checkActiveTick()
	{
		DateTime now = DateTime.Now;

		if (activeTick == 0)
		{
			setActiveTick(now.Ticks);
		}
		else
		{
			DateTime remainderTime = calcRemainderTime(now, activeTick);

			if (0 < remainderTime.Ticks)
			{
				setActiveTick(remainderTime.Ticks);
			}
		}
	}

	/// <summary>
	/// Returns a default DateTime, whose Ticks is zero, when the tick lies in the future or fewer
	/// than golden_time_interval seconds have passed; otherwise it returns now. Example: with an
	/// interval of 3600 and a tick two hours back, 7200 seconds have passed, so now is returned and
	/// checkActiveTick restarts. With a tick 30 minutes back, only 1800 seconds have passed, so
	/// nothing changes.
	/// </summary>
	DateTime calcRemainderTime(DateTime now, long tick)
	{
		DateTime before = new DateTime(tick);

		if (now < before)
		{
			return new DateTime();
		}

		TimeSpan timeSpan = now - before;

		double totalSeconds = timeSpan.TotalSeconds;
		double interval = TableManager.Instance.GetGlobalInt("golden_time_interval");

		if (totalSeconds < interval)
		{
			return new DateTime();
		}

		return now;
	}

	void testActiveTick()
	{
		DateTime now = DateTime.Now;
		DateTime date;
		DateTime testDate;

		testDate = new DateTime(now.Ticks);
		date = calcRemainderTime(now, testDate.Ticks);
		CDebug.logFormat("{0}", testDate.ToString(), date.ToString());

		testDate = now.AddHours(1);
		date = calcRemainderTime(now, testDate.Ticks);
		CDebug.logFormat("{0}", testDate.ToString(), date.ToString());

		testDate = now.Subtract(new TimeSpan(5, 0, 0));
		date = calcRemainderTime(now, testDate.Ticks);
		CDebug.logFormat("{0}", testDate.ToString(), date.ToString());

		testDate = now.Subtract(new TimeSpan(1, 2, 0, 0));
		date = calcRemainderTime(now, testDate.Ticks);
		CDebug.logFormat("{0}", testDate.ToString(), date.ToString());

		testDate = now.Subtract(new TimeSpan(2, 3, 23, 0));
		date = calcRemainderTime(now, testDate.Ticks);
		CDebug.logFormat("{0}", testDate.ToString(), date.ToString());
	}
}
