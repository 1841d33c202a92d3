using System;
[Serializable]
public class SC_FishingCount : SC_Base
{
    /// <summary>
    /// Lifetime fishing attempts, which differ from fish actually caught.
    /// </summary>
    public long totalFishingCount;
	public bool isRecv;	// 보상을 받을 수 있는 상태
}
