using System;
using System.Collections.Generic;

/// <summary>
/// When each promoted game's reward may next be taken.
/// </summary>
[Serializable]
public class SC_MoreGamesTimer : SC_Base
{
    [Serializable]
    public class Data
    {
        public int idx;
        public string nextDate;
    }

    public List<Data> datas = new List<Data>();
}
