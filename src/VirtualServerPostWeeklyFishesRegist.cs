using UnityEngine;

/// <summary>
/// Registers a caught fish for its weekly mission: the mission is accomplished when the player has
/// caught that fish at the mission's grade or above.
/// </summary>
public class VirtualServerPostWeeklyFishesRegist : VirtualServerPost
{
    public VirtualServerPostWeeklyFishesRegist() { }

    public override string post(string sendPacket)
    {
        CS_WeeklyFishesRegist cs = fromJson<CS_WeeklyFishesRegist>(sendPacket);

        VirtualWeeklyFishesDB db = VirtualWeeklyFishesDB.get();
        db.checkResetTick();
        if (Global.eWeeklyFishesStatus.unaccomplished == db.getStatus(cs.fish_idx, cs.fish_grade))
        {
            bool caught = VirtualLogUserCaughtFishDB.get().fishes.Exists(f => f.infos.Exists(i => i.fish_idx == cs.fish_idx && i.grade >= cs.fish_grade));
            if (false == caught || false == db.setStatus(cs.fish_idx, cs.fish_grade, Global.eWeeklyFishesStatus.accomplished))
            {
                return toError(eServerError.ERR_USER_FISH_NOT_EXIST);
            }
            VirtualDB.update(db);
        }

        SC_WeeklyFishesRegist sc = new SC_WeeklyFishesRegist();
        sc.fish_idx = cs.fish_idx;
        sc.fish_grade = cs.fish_grade;
        sc.status = (int) db.getStatus(cs.fish_idx, cs.fish_grade);

        return toJson(sc);
    }
}
