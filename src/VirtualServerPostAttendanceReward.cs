/*
 * Handles an attendance-reward claim against the virtual data store. It rejects a claim when a
 * reward is already logged and checks that the requested day follows the last claimed one. It then
 * grants the reward through the attendance events DAO and replies with the user's gold, cash and
 * hook balances.
 */
using UnityEngine;

public class VirtualServerPostAttendanceReward : VirtualServerPost
{
    public VirtualServerPostAttendanceReward() { }

    public override string post(string sendPacket)
    {
        CS_AttendanceReward cs = fromJson<CS_AttendanceReward>(sendPacket);

        VirtualLogUserAttendanceRewardsDAO logUserAttendanceRewardsDAO = new VirtualLogUserAttendanceRewardsDAO();
        int existAttendanceReward = logUserAttendanceRewardsDAO.checkReceivedAttendanceReward();
        // Only a result of exactly 1 stops the claim here; any other value lets it go on.
        if (existAttendanceReward == 1)
        {
            return toError(eServerError.ERR_REWARD_ALREADY_PAID);
        }

        int count = logUserAttendanceRewardsDAO.readAttendanceRewardCount(cs.uidx);
        // The client must ask for exactly the day after the logged count: with 3 days already
        // claimed, only day 4 passes.
        if (cs.day != count + 1)
        {
            return toError(eServerError.ERR_CHANGED_ATTENDANCE_REWARD);
        }

        VirtualAttendanceEventsDAO attendanceEventsDAO = new VirtualAttendanceEventsDAO();

        bool hasReceivedReward = attendanceEventsDAO.receiveReward(cs.uidx, cs.day);
        // A false result from receiveReward becomes ERR_UNKNOWN, so the caller gets no finer
        // cause.
        if (hasReceivedReward == false)
        {
            return toError(eServerError.ERR_UNKNOWN);
        }

        VirtualUserGameDAO userGameDAO = new VirtualUserGameDAO();
        VirtualUserGameDB userGameDB = userGameDAO.readUserGame(cs.uidx);

        SC_AttendanceReward sc = new SC_AttendanceReward();
        sc.gold = userGameDB.gold;
        sc.cash = userGameDB.cash;
        sc.hook = userGameDB.hook;
        sc.isGift = 1;

        return toJson(sc);
    }
}
