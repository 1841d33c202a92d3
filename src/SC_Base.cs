using System;

/// <summary>
/// Base of every reply packet. Success replies leave code at ERR_NONE.
/// </summary>
[Serializable]
public class SC_Base
{
    public int code = (int) eServerError.ERR_NONE;

    [Serializable]
    public class Package
    {
        public long idx;
        public bool isPurchase;
        public long endCoolTimeTick;
        public int buyCount;
    }
}
