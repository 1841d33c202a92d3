using UnityEngine;

/// <summary>
/// The golden time now: when the period started, its item and whether it was taken. A new period
/// starts once golden_time_interval has passed.
/// </summary>
public class VirtualServerPostGoldenTimeActiveTick : VirtualServerPost
{
    public VirtualServerPostGoldenTimeActiveTick() { }

    public override string post(string sendPacket)
    {
        CS_GoldenTimeActiveTick cs = fromJson<CS_GoldenTimeActiveTick>(sendPacket);

        VirtualGoldenTimeDB db = VirtualGoldenTimeDB.get();
        db.checkActiveTick();
        VirtualDB.update(db);

        SC_GoldenTimeActiveTick sc = new SC_GoldenTimeActiveTick();
        sc.activeTick = db.activeTick;
        sc.goldenTimeIdx = db.goldenTimeIdx;
        sc.isReceived = db.isReceived;

        return toJson(sc);
    }
}
