#region

using System.Collections.Generic;
using System.Linq;

#endregion

/// <summary>
/// The fish book rewards the player took.
/// </summary>
public class VirtualLogUserFishBookRewardsDAO
{
	/// <summary>
	/// The rewards taken from the map's fish book pages.
	/// </summary>
	public List<VirtualLogUserFishBookRewardDB.FishBookReward> readUserFishBookRewardByMap(int uidx, int mapIdx)
	{
		return VirtualLogUserFishBookRewardDB.get().fishBookRewards.Where(r =>
		{
			TBFishBook fishBook = TableManager.Instance.GetFishBook(r.fish_book_idx);
			return null != fishBook && fishBook.MapIdx == mapIdx;
		}).ToList();
	}

	public void checkAlreadyRewarded(int uidx, long fishBookIdx, int grade, out eServerError error)
	{
		bool taken = VirtualLogUserFishBookRewardDB.get().fishBookRewards.Any(r => r.fish_book_idx == fishBookIdx && r.grade == grade);
		error = taken ? eServerError.ERR_REWARD_ALREADY_PAID : eServerError.ERR_NONE;
	}

	/// <summary>
	/// Logs the reward as taken and sends it to the gift box.
	/// </summary>
	public void giveFishBookReward(int uidx, long fishBookIdx, int grade, VirtualServerPostFishBookReward.Reward reward)
	{
		VirtualLogUserFishBookRewardDB db = VirtualLogUserFishBookRewardDB.get();
		db.fishBookRewards.Add(new VirtualLogUserFishBookRewardDB.FishBookReward { fish_book_idx = fishBookIdx, grade = grade });
		VirtualDB.update(db);

		new VirtualUserGiftBoxesDAO().sendItem(uidx, reward.title, reward.reward_type, reward.reward_idx, (int) reward.reward_count);
	}
}
