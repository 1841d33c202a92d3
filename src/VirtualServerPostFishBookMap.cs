/*
 * Builds the fish book page for one map. It reads the user's fish book rewards for that map and
 * the fish caught on it, then copies each into the reply's rewards and fishes lists, keeping only
 * an index and a grade.
 */
using UnityEngine;
using System.Collections.Generic;

public class VirtualServerPostFishBookMap : VirtualServerPost
{
    public VirtualServerPostFishBookMap() { }

    public override string post(string sendPacket)
    {
        CS_FishBookMap cs = fromJson<CS_FishBookMap>(sendPacket);

        VirtualLogUserFishBookRewardsDAO logUserFishBookRewardsDAO = new VirtualLogUserFishBookRewardsDAO();
        List<VirtualLogUserFishBookRewardDB.FishBookReward> rewards = logUserFishBookRewardsDAO.readUserFishBookRewardByMap(cs.uidx, cs.map_idx);

        VirtualLogUserCaughtFishesDAO logUserCaughtFishesDAO = new VirtualLogUserCaughtFishesDAO();
        List<VirtualLogUserCaughtFishDB.Fish.Info> fishes = logUserCaughtFishesDAO.readCaughtFishesByMap(cs.uidx, cs.map_idx);

        SC_FishBookMap sc = new SC_FishBookMap();

        // Rewards keep the order the DAO returned; no filtering or merging by index or grade
        // happens here, so a duplicate row stays duplicated in the reply.
        foreach (VirtualLogUserFishBookRewardDB.FishBookReward r in rewards)
        {
            SC_FishBookMap.Reward o = new SC_FishBookMap.Reward();
            o.fish_book_idx = r.fish_book_idx;
            o.grade = r.grade;
            sc.rewards.Add(o);
        }
        // Each caught fish record becomes one reply entry with its fish_idx and grade, in the
        // order the DAO returned them.
        foreach (VirtualLogUserCaughtFishDB.Fish.Info f in fishes)
        {
            SC_FishBookMap.Fish o = new SC_FishBookMap.Fish();
            o.fish_idx = f.fish_idx;
            o.grade = f.grade;
            sc.fishes.Add(o);
        }


        return toJson(sc);
    }
}
