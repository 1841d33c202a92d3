/*
 * Stores which fish-book rewards a user has claimed, as a list of pairs of book index and grade.
 * create starts with an empty list and passes the instance to the base create, and get loads the
 * instance stored under the key that dbKey returns.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class VirtualLogUserFishBookRewardDB : VirtualDB
{
    public List<FishBookReward> fishBookRewards;

    public override string dbKey
    {
        get { return "LogUserFishBookRewardDB"; }
    }

    public static VirtualLogUserFishBookRewardDB get()
    {
        return get<VirtualLogUserFishBookRewardDB>("LogUserFishBookRewardDB");
    }

    public static VirtualLogUserFishBookRewardDB create(int uidx)
    {
        var db = new VirtualLogUserFishBookRewardDB();
        db.fishBookRewards = new List<FishBookReward>();

        create(db);

        return db;
    }

    [Serializable]
    public class FishBookReward
    {
        public long fish_book_idx;
        public int grade;
    }
}
