/*
 * Grants a fish book reward for one grade. It refuses a grade already rewarded and loads the fish
 * book entry. It then asks the caught-fish log to confirm the listed fish at that grade on the
 * book's map. Only then is the grade's reward given and returned as a gift.
 */
using UnityEngine;
using System.Collections.Generic;

public class VirtualServerPostFishBookReward : VirtualServerPost
{
    public VirtualServerPostFishBookReward() { }

    public override string post(string sendPacket)
    {
        CS_FishBookReward cs = fromJson<CS_FishBookReward>(sendPacket);

        eServerError err;

        VirtualLogUserFishBookRewardsDAO logUserFishBookRewardDAO = new VirtualLogUserFishBookRewardsDAO();
        logUserFishBookRewardDAO.checkAlreadyRewarded(cs.uidx, cs.fish_book_idx, cs.grade, out err);
        if(isFail(err))
        {
            return toError(err);
        }

        VirtualFishBooksDAO fishBooksDAO = new VirtualFishBooksDAO();
        TBFishBook fishBook = fishBooksDAO.readFishBookByIdx(cs.uidx, cs.fish_book_idx, out err);
        if(isFail(err))
        {
            return toError(err);
        }

        List<long> fish_idxs = new List<long>();
        // Entries of 0 or less in FishIdxs are dropped, so a book listing 12, 0, 15 checks only
        // fish 12 and 15.
        foreach(long f in fishBook.FishIdxs)
        {
            if(0 < f)
            {
                fish_idxs.Add(f);
            }
        }
     
        VirtualLogUserCaughtFishesDAO logUserCaughtFishesDAO = new VirtualLogUserCaughtFishesDAO();
        logUserCaughtFishesDAO.checkCaughtFishByIdxArrayAndGrade(cs.uidx, fishBook.MapIdx, fish_idxs, cs.grade, out err);
        if (isFail(err))
        {
            return toError(err);
        }

        Reward r = new Reward();

        // The title joins the book index and grade with bars, giving fish_book_reward|7|2 for book
        // 7, grade 2. Grade is 1-based below: grade 1 reads Rewards[0] and grade 3 reads
        // Rewards[2].
        r.title = string.Format("fish_book_reward|{0}|{1}", cs.fish_book_idx, cs.grade);
        r.reward_type = fishBook.Rewards[cs.grade-1].RewardType;
        r.reward_idx = fishBook.Rewards[cs.grade - 1].RewardIdx;
        r.reward_count = fishBook.Rewards[cs.grade - 1].RewardCount;

        logUserFishBookRewardDAO.giveFishBookReward(cs.uidx, cs.fish_book_idx, cs.grade, r);

        SC_FishBookReward sc = new SC_FishBookReward();
        sc.reward_type = r.reward_type;
        sc.reward_idx = r.reward_idx;
        sc.reward_count = r.reward_count;
        sc.isGift = 1;

        return toJson(sc);
    }

    /// <summary>
    /// Holds the title and reward triple passed to giveFishBookReward; the reply copies only the
    /// three reward fields.
    /// </summary>
    public class Reward
    {
        public string title;
        public string reward_type;
        public long reward_idx;
        public long reward_count;
    }
}
