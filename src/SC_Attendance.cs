using System;
using System.Collections.Generic;

/// <summary>
/// The week's attendance: rewards taken, whether today's was taken, and the roll book of rewards by login count.
/// </summary>
[Serializable]
public class SC_Attendance : SC_Base
{
    [Serializable]
    public class RollBook
    {
        public int login_count;
        public string item_type;
        public long item_idx;
        public int item_count;
    }

    public int login_count;
    public int attendance_flag;
    public List<RollBook> roll_book = new List<RollBook>();
}
