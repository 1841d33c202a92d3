#region

using System;
using System.Collections.Generic;
using System.Linq;

#endregion

/// <summary>
/// Rolls the grade of a catch.
/// </summary>
public class VirtualFishGradeProbabilitiesDAO
{
	/// <summary>
	/// A grade (1 d to 7 sss) weighted by the table's chances plus the bonus for each grade key; 0
	/// when the table is empty.
	/// </summary>
	public int readCaughtFishGrade(int uidx, long mul, long tide, Dictionary<string, float> bonus)
	{
		List<TBFishGradeProbability> rows = TableManager.Instance.getFishGradeProbabilities();
		float bonusOf(TBFishGradeProbability row) => bonus.ContainsKey(row.Key) ? bonus[row.Key] : 0f;

		TBFishGradeProbability picked = roll(rows, row => (float) row.Probability + bonusOf(row));
		return null == picked ? 0 : picked.Grade;
	}

	/// <summary>
	/// One row at random, each as likely as its weight; null when no row has weight.
	/// </summary>
	public static T roll<T>(List<T> rows, Func<T, float> weight) where T : class
	{
		float total = rows.Sum(row => Math.Max(0f, weight(row)));
		if (0f >= total)
		{
			return null;
		}

		float point = UnityEngine.Random.Range(0f, total);
		foreach (T row in rows)
		{
			point -= Math.Max(0f, weight(row));
			if (0f > point)
			{
				return row;
			}
		}

		return rows.Last(row => 0f < weight(row));
	}
}
