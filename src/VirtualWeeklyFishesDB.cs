/*
 * Holds the weekly fish missions and the tick of the next weekly reset. checkResetTick rebuilds
 * the mission list from the weekly fish grade table once the stored reset time has passed or was
 * never set, then saves. setStatus, getStatus and exist look missions up by fish and grade through
 * find. setStatus only changes memory, so the record has to be saved afterward to keep it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

[Serializable]
public class VirtualWeeklyFishesDB  : VirtualDB
{
	public List<WeeklyFishes> weeklyFishes;						// 주별 물고기 미션.
	public long nextResetTick;									// 다음 리셋 시간
	
	public override string dbKey => "WeeklyFishesDB";

	public static VirtualWeeklyFishesDB create(int uidx)
	{
		var db = new VirtualWeeklyFishesDB();
		db.weeklyFishes = new List<WeeklyFishes>();
		create(db);
		return db;
	}

	public static VirtualWeeklyFishesDB get()
	{
		return get<VirtualWeeklyFishesDB>("WeeklyFishesDB"); 
	}

	/// <summary>
	/// Any mission stored with grade 0 is given grade 7, and the record is saved only when at least
	/// one was changed.
	/// </summary>
	public void checkFishGrade()
	{
		bool result = false;
		foreach (WeeklyFishes w in weeklyFishes)
		{
			if (w.fish_grade == 0)
			{
				w.fish_grade = 7;
				result = true;
			}
		}

		if (result)
			update(this);
	}

	public void checkResetTick()
	{
		DateTime currentTime = DateTime.Now;
		if (nextResetTick == 0 || currentTime.Ticks > nextResetTick)
		{
			setNextResetTick();
			setWeeklyFishes();
			update(this);
		}
	}
	
	private void setNextResetTick()
	{
		DateTime currentTime = DateTime.Now;
		
		DayOfWeek currentDayOfWeek = currentTime.DayOfWeek;

		int addDays = 0;

		// DayOfWeek counts Sunday as 0 through Saturday as 6, so the result is always the coming
		// Monday. Sunday adds 1 and any other day adds 8 minus its number; for example, Monday
		// adds 7 and Saturday adds 2.
		if ((int) DayOfWeek.Monday > (int) currentDayOfWeek)
		{
			addDays = (int) DayOfWeek.Monday - (int) currentDayOfWeek;	
		}
		else
		{
			addDays = ((int) DayOfWeek.Saturday - (int) currentDayOfWeek) + 2;
		}
		
		// The reset happens at local midnight at the start of that Monday.
		DateTime tempDt = new DateTime(currentTime.Year, currentTime.Month, currentTime.Day, 0, 0, 0);
		DateTime nextResetDt = tempDt.AddDays(addDays);
		
		nextResetTick = nextResetDt.Ticks;
	}

	private void setWeeklyFishes()
	{
		weeklyFishes.Clear();
		List<long> fishGradeIds = TableManager.Instance.getWeeklyFishGradeIds();
		foreach (long id in fishGradeIds)
		{
			TBFishGrade fishGrade = TableManager.Instance.GetFishGrade(id);
			WeeklyFishes weeklyFish = new WeeklyFishes();
			weeklyFish.fish_idx = fishGrade.FishIdx;
			weeklyFish.fish_grade = fishGrade.Grade;
			weeklyFish.status = (int) Global.eWeeklyFishesStatus.unaccomplished;

			weeklyFishes.Add(weeklyFish);
		}
	}

	public bool setStatus(long fishIdx, long fishGrade, Global.eWeeklyFishesStatus status)
	{
		WeeklyFishes weeklyFish = find(fishIdx, fishGrade);
		if (weeklyFish == null)
			return false;

		weeklyFish.status = (int) status;
		return true;
	}

	public Global.eWeeklyFishesStatus getStatus(long fishIdx, long fishGrade)
	{
		WeeklyFishes wf = find(fishIdx, fishGrade);
		// A mission that isn't in the list counts as unaccomplished.
		if (wf == null)
			return Global.eWeeklyFishesStatus.unaccomplished;

		return (Global.eWeeklyFishesStatus)wf.status;
	}
	
	public WeeklyFishes find(long fishIdx, long fishGrade)
	{
		WeeklyFishes result =
			(from w in weeklyFishes where w.fish_idx == fishIdx && w.fish_grade == fishGrade select w)
			.FirstOrDefault();
		return result;
	}

	public bool exist(long fishIdx, long fishGrade)
	{
		return find(fishIdx, fishGrade) != null;
	}
	
	[Serializable]
	public class WeeklyFishes
	{
		public long fish_idx;									// 주별 물고기
		public long fish_grade;									// 어종의 등급
		public int status;											// 상태.
	}
}
