#region

using System.Collections.Generic;
using System.Linq;

#endregion

/// <summary>
/// Rolls the rare level of a catch from the map's chances.
/// </summary>
public class VirtualFishRareProbabilitiesDAO
{
	/// <summary>
	/// One of the given rare levels that the map has, at random; 0 when it has none of them.
	/// </summary>
	public int readCaughtFishAppointedRare(int uidx, int mapIdx, string[] rares)
	{
		List<int> onMap = TableManager.Instance.getFishRareProbabilities(mapIdx).Select(row => row.Rare).ToList();
		List<int> appointed = rares.Where(rare => false == string.IsNullOrEmpty(rare)).Select(int.Parse).Where(onMap.Contains).ToList();
		if (0 == appointed.Count)
		{
			return 0;
		}

		return appointed[UnityEngine.Random.Range(0, appointed.Count)];
	}

	/// <summary>
	/// A rare level weighted by the map's chances plus the bonus for each level; 0 when the map has
	/// no chances.
	/// </summary>
	public int readCaughtFishRare(int uidx, int mapIdx, Dictionary<string, float> bonus)
	{
		List<TBFishRareProbability> rows = TableManager.Instance.getFishRareProbabilities(mapIdx);
		float bonusOf(TBFishRareProbability row) => bonus.ContainsKey(row.Rare.ToString()) ? bonus[row.Rare.ToString()] : 0f;

		TBFishRareProbability picked = VirtualFishGradeProbabilitiesDAO.roll(rows, row => (float) row.Probability + bonusOf(row));
		return null == picked ? 0 : picked.Rare;
	}
}
