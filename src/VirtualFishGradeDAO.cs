#region

using System.Collections.Generic;
using System.Linq;

#endregion

/// <summary>
/// Picks the fish of a catch.
/// </summary>
public class VirtualFishGradeDAO
{
	/// <summary>
	/// A fish of the rare level at the grade, at random, with its size range, exp and gold; null
	/// when there is none.
	/// </summary>
	public SC_FishingThrow.Fish readFishByGrade(int uidx, int rare, int grade)
	{
		TableManager table = TableManager.Instance;
		List<TBFishGrade> rows = table.getFishGradeList().Where(row => row.Grade == grade && null != table.GetFish(row.FishIdx) && table.GetFish(row.FishIdx).Rare == rare).ToList();
		if (0 == rows.Count)
		{
			return null;
		}

		TBFishGrade fishGrade = rows[UnityEngine.Random.Range(0, rows.Count)];
		TBFish fish = table.GetFish(fishGrade.FishIdx);

		return new SC_FishingThrow.Fish
		{
			fish_grade_idx = fishGrade.Idx,
			fish_type = fish.Type,
			fish_idx = fish.Idx,
			grade = fishGrade.Grade,
			min_size = (float) fish.MinSize,
			max_size = (float) fish.MaxSize,
			exp = fishGrade.Exp,
			gold = fishGrade.Gold,
			grow_time = fish.GrowTime
		};
	}
}
