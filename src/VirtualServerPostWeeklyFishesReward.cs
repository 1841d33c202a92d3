/*
 * Pays weekly_fishes_reward_count cash for one weekly mission, found by fish index and grade,
 * whose status is accomplished. The db's reset check runs first. After paying, the mission is set
 * to rewardCompleted, so a second request no longer finds it accomplished and fails.
 */
using UnityEngine;

/// <summary>
/// Pays an accomplished weekly mission weekly_fishes_reward_count cash, once.
/// </summary>
public class VirtualServerPostWeeklyFishesReward : VirtualServerPost
{
    public VirtualServerPostWeeklyFishesReward() { }

    public override string post(string sendPacket)
    {
        CS_WeeklyFishesReward cs = fromJson<CS_WeeklyFishesReward>(sendPacket);

        VirtualWeeklyFishesDB db = VirtualWeeklyFishesDB.get();
        db.checkResetTick();
        // Every status other than accomplished is refused, including rewardCompleted.
        if (Global.eWeeklyFishesStatus.accomplished != db.getStatus(cs.fish_idx, cs.fish_grade))
        {
            return toError(eServerError.ERR_CAN_NOT_REWARD);
        }

        int rewardCount = TableManager.Instance.GetGlobalInt("weekly_fishes_reward_count");
        VirtualUserGameDB game = new VirtualUserGameDAO().readUserGame(cs.uidx);
        // The reward is cash, through the c goods type.
        game.addItem(Global.goodsType.c.ToString(), rewardCount);
        VirtualDB.update(game);
        // The cash is saved before the status change, and both are saved in this call.
        db.setStatus(cs.fish_idx, cs.fish_grade, Global.eWeeklyFishesStatus.rewardCompleted);
        VirtualDB.update(db);

        SC_WeeklyFishesReward sc = new SC_WeeklyFishesReward();
        sc.fish_idx = cs.fish_idx;
        sc.fish_grade = cs.fish_grade;
        sc.status = (int) Global.eWeeklyFishesStatus.rewardCompleted;
        sc.reward_count = rewardCount;
        sc.cash = game.cash;

        return toJson(sc);
    }
}
