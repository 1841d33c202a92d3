/*
 * Lists this week's fish missions with their grade and status. The db's reset check runs before
 * the list is copied into the reply.
 */
using UnityEngine;

/// <summary>
/// This week's fish missions, rebuilt on Monday.
/// </summary>
public class VirtualServerPostWeeklyFishesList : VirtualServerPost
{
    public VirtualServerPostWeeklyFishesList() { }

    public override string post(string sendPacket)
    {
        CS_WeeklyFishesList cs = fromJson<CS_WeeklyFishesList>(sendPacket);

        VirtualWeeklyFishesDB db = VirtualWeeklyFishesDB.get();
        // The reset check runs before reading, so the list is never served from an earlier week's
        // state.
        db.checkResetTick();

        SC_WeeklyFishesList sc = new SC_WeeklyFishesList();
        // Each entry copies only fish index, grade and status.
        foreach (var weeklyFish in db.weeklyFishes)
        {
            SC_WeeklyFishesList.WeeklyFishes fish = new SC_WeeklyFishesList.WeeklyFishes();
            fish.fish_idx = weeklyFish.fish_idx;
            fish.fish_grade = weeklyFish.fish_grade;
            fish.status = weeklyFish.status;
            sc.weeklyFishes.Add(fish);
        }

        return toJson(sc);
    }
}
