using System;

/// <summary>
/// 출석 이벤트에 대한 Virtual DB
/// </summary>
[Serializable]
public class VirtualAttendanceEventDB : VirtualDB
{
    public VirtualAttendanceEventDB()
    {
    }

    /// <summary>
    /// The key returned here must match the literal passed to get below, or get looks up a
    /// different record.
    /// </summary>
    public override string dbKey => "AttendanceEventDB";

    /// <summary>
    /// 출석 이벤트에 대한 db를 가져온다
    /// </summary>
    /// <returns></returns>
    public static VirtualAttendanceEventDB get()
    {
        return get<VirtualAttendanceEventDB>("AttendanceEventDB");
    }

    /// <summary>
    /// 출석 이벤트에 대한 db를 생성한다
    /// </summary>
    public static VirtualAttendanceEventDB create(int uidx)
    {
        var db = new VirtualAttendanceEventDB();

        // Registers the new record with the manager; the uidx argument is not used.
        create(db);

        return db;
    }
}
