/*
 * Logs which tutorial steps a user has been rewarded for finishing. create starts with an empty
 * list and passes the instance to the base create. insert appends without checking for duplicates
 * and without calling update.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class VirtualLogUserTutorialFinishRewardDB : VirtualDB
{
    public List<FinishReward> finishRewards;

    public override string dbKey
    {
        get { return "LogUserTutorialFinishRewardDB"; }
    }

    public static VirtualLogUserTutorialFinishRewardDB create(int uidx)
    {
        var db = new VirtualLogUserTutorialFinishRewardDB();

        db.finishRewards = new List<FinishReward>();

        create(db);

        return db;
    }

    public static VirtualLogUserTutorialFinishRewardDB get()
    {
        return get<VirtualLogUserTutorialFinishRewardDB>("LogUserTutorialFinishRewardDB");
    }

    public void insert(FinishReward finishReward)
    {
        finishRewards.Add(finishReward);
    }

    [Serializable]
    public class FinishReward
    {
        public int user_idx;
        public int tutorial_step;
    }
}
