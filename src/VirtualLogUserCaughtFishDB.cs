/*
 * Keeps a per-user caught-fish log plus one private scratch fish record. The static create builds
 * an instance with an empty list and a blank scratch record and passes it to the base create, and
 * get loads the stored instance by the key that dbKey returns. saveTempCaughtFish copies a fish's
 * fields into the scratch record, readTempCaughtFish returns a fresh copy of it, and
 * deleteTempCaughtFish zeroes it. Callers therefore never hold a reference to the scratch object
 * itself.
 */
#region

using System;
using System.Collections.Generic;

#endregion

[Serializable]
public class VirtualLogUserCaughtFishDB : VirtualDB
{
	public List<Fish> fishes;

	/// <summary>
	/// Scratch record that loadDone reassigns, so it is non-null after create or loadDone, which
	/// saveTempCaughtFish needs because it writes into it field by field.
	/// </summary>
	private SC_FishingThrow.Fish tempCaughtFish;

	public override string dbKey
	{
		get { return "LogUserCaughtFishDB"; }
	}

	public static VirtualLogUserCaughtFishDB create(int uidx)
	{
		var db = new VirtualLogUserCaughtFishDB();
		db.fishes = new List<Fish>();
		db.tempCaughtFish = new SC_FishingThrow.Fish();
		create(db);

		return db;
	}

	public static VirtualLogUserCaughtFishDB get()
	{
		return get<VirtualLogUserCaughtFishDB>("LogUserCaughtFishDB");
	}

	public override void loadDone()
	{
		tempCaughtFish = new SC_FishingThrow.Fish();
	}

	/// <summary>
	/// Copies fields rather than storing the argument, so later changes to the caller's object do
	/// not reach the scratch record.
	/// </summary>
	public void saveTempCaughtFish(SC_FishingThrow.Fish fish)
	{
		tempCaughtFish.fish_grade_idx = fish.fish_grade_idx;
		tempCaughtFish.fish_type = fish.fish_type;
		tempCaughtFish.fish_idx = fish.fish_idx;
		tempCaughtFish.grade = fish.grade;
		tempCaughtFish.size = fish.size;
		tempCaughtFish.exp = fish.exp;
		tempCaughtFish.gold = fish.gold;
		tempCaughtFish.grow_time = fish.grow_time;
		tempCaughtFish.map_idx = fish.map_idx;
	}

	/// <summary>
	/// Resets each field to zero, and fish_type to an empty string, instead of replacing the
	/// object.
	/// </summary>
	public void deleteTempCaughtFish(int uidx)
	{
		tempCaughtFish.fish_grade_idx = 0;
		tempCaughtFish.fish_type = string.Empty;
		tempCaughtFish.fish_idx = 0;
		tempCaughtFish.grade = 0;
		tempCaughtFish.size = 0;
		tempCaughtFish.exp = 0;
		tempCaughtFish.gold = 0;
		tempCaughtFish.grow_time = 0;
		tempCaughtFish.map_idx = 0;
	}

	/// <summary>
	/// Returns a new object each time, so a caller can change the result without altering the
	/// scratch record.
	/// </summary>
	public SC_FishingThrow.Fish readTempCaughtFish()
	{
		var fish = new SC_FishingThrow.Fish
		{
			fish_grade_idx = tempCaughtFish.fish_grade_idx,
			fish_type = tempCaughtFish.fish_type,
			fish_idx = tempCaughtFish.fish_idx,
			grade = tempCaughtFish.grade,
			size = tempCaughtFish.size,
			exp = tempCaughtFish.exp,
			gold = tempCaughtFish.gold,
			grow_time = tempCaughtFish.grow_time,
			map_idx = tempCaughtFish.map_idx
		};

		return fish;
	}

	[Serializable]
	public class Fish
	{
		public int map_idx;
		public List<Info> infos = new List<Info>();

		[Serializable]
		public class Info
		{
			public int user_idx;
			public long fish_idx;
			public int size;
			public int grade;
			public long fish_grade_idx;
			public int caught_count;
			public int map_idx;
		}
	}
}
