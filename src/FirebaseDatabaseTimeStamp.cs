/*
 * Pairs a raw server timestamp with client-side DateTime ticks; both zero marks an empty value,
 * which callers detect through s_ts == 0.
 */
using System;

/*
 * Firebase 서버의 Timestamp와 클라이언트 Timestamp의 관계
 */
public class FirebaseDatabaseTimeStamp
{
    long m_s_ts; // 공통 Timestamp
    long m_c_ts; // 클라이언트 Timestamp


    public FirebaseDatabaseTimeStamp(long _s_ts, long _c_ts)
    {
        m_s_ts = _s_ts;
        m_c_ts = _c_ts;
    }

    public long s_ts { get { return m_s_ts; } set { m_s_ts = value; } }
    public long c_ts { get { return m_c_ts; } set { m_c_ts = value; } }
    /// <summary>
    /// Both properties build a DateTime by treating the stored long as ticks.
    /// </summary>
    public System.DateTime s_dt { get { return new DateTime(s_ts); } }
    public System.DateTime c_dt { get { return new DateTime(c_ts); } }

    public static FirebaseDatabaseTimeStamp empty()
    {
        return new FirebaseDatabaseTimeStamp(0, 0);
    }

    public FirebaseDatabaseTimeStamp copy()
    {
        return new FirebaseDatabaseTimeStamp(s_ts, c_ts);
    }
}
