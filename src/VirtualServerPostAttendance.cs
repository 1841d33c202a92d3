/*
 * Returns the weekly attendance state and the reward table. When the week of the year differs from
 * the stored week, the log is reset to the new week with no rewards and saved, and zero counts are
 * sent. Otherwise the stored login count and received flags are read. Every row of the attendance
 * reward table is added to the roll book.
 */
using UnityEngine;

public class VirtualServerPostAttendance : VirtualServerPost
{
    public override string post(string sendPacket)
    {
        CS_Attendance cs = JsonUtility.FromJson<CS_Attendance>(sendPacket);
        VirtualLogUserAttendanceRewardsDAO logUserAttendanceRewardsDAO = new VirtualLogUserAttendanceRewardsDAO();
        VirtualAttendanceEventsDAO attendanceEventsDAO = new VirtualAttendanceEventsDAO();

        int loginCount = 0;
        int receivedWeeks = 0;
        
        VirtualLogUserAttendanceRewardDB logDB = VirtualLogUserAttendanceRewardDB.get();
        int week = SA_NonMonoSingleton<VirtualServerUtil>.Instance.getWeekOfYear();
        // On the first request of a new week, both login_count and attendance_flag go out as 0.
        if (week != logDB.week)             // 주가 바뀌었으므로 초기화한다.
        {
            loginCount = 0;
            logDB.week = week;
            logDB.reward_count = 0;
            VirtualDB.update(logDB);
        }
        else
        {
            // 출석 보상 카운터를 읽어온다.
            loginCount = logUserAttendanceRewardsDAO.readAttendanceRewardCount(cs.uidx);

            // 출석 여부를 받아온다.
            receivedWeeks = logUserAttendanceRewardsDAO.checkReceivedAttendanceReward();
        }
        
        SC_Attendance sc = new SC_Attendance();
        sc.login_count = loginCount;
        sc.attendance_flag = receivedWeeks;
        
        // Rows are added in the order the table enumerator yields them.
        var enumerator = SingletonMonoBehaviour<TableManager>.Instance.getAttendanceRewardEnumerator();
        while (enumerator.MoveNext())
        {
            TBAttendanceReward rewardTable = enumerator.Current;
            SC_Attendance.RollBook rollBook = new SC_Attendance.RollBook();
            rollBook.login_count = rewardTable.LoginCount;
            rollBook.item_type = rewardTable.ItemType;
            rollBook.item_idx = rewardTable.ItemIdx;
            rollBook.item_count = rewardTable.ItemCount;
            sc.roll_book.Add(rollBook);
        }

        return toJson(sc);
    }
}
