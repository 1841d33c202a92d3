/*
 * Sends the current golden time reward to the player's gift box while the db's isReceived flag is
 * false. checkActiveTick runs before the flag is read. The flag is set and saved right after the
 * item is sent, so a second call in the same state returns ERR_REWARD_ALREADY_PAID. The reply
 * carries the player's currencies and a gift flag.
 */
using UnityEngine;

/// <summary>
/// Takes the golden time's item into the gift box, once a period.
/// </summary>
public class VirtualServerPostGoldenTimeAcquireItem : VirtualServerPost
{
    public VirtualServerPostGoldenTimeAcquireItem() { }

    public override string post(string sendPacket)
    {
        CS_GoldenTimeAcquireItem cs = fromJson<CS_GoldenTimeAcquireItem>(sendPacket);

        VirtualGoldenTimeDB db = VirtualGoldenTimeDB.get();
        db.checkActiveTick();
        if (db.isReceived)
        {
            return toError(eServerError.ERR_REWARD_ALREADY_PAID);
        }

        TBGoldenTime goldenTime = TableManager.Instance.getGoldenTime(db.goldenTimeIdx);
        // The reward row comes from the db's goldenTimeIdx. ItemCount is narrowed to int for the
        // gift box.
        new VirtualUserGiftBoxesDAO().sendItem(cs.uidx, "golden_time", goldenTime.ItemType, goldenTime.ItemIdx, (int) goldenTime.ItemCount);
        db.isReceived = true;
        VirtualDB.update(db);

        VirtualUserGameDB game = new VirtualUserGameDAO().readUserGame(cs.uidx);
        SC_GoldenTimeAcquireItem sc = new SC_GoldenTimeAcquireItem();
        sc.cash = game.cash;
        sc.gold = game.gold;
        sc.hook = game.hook;
        // isGift is always 1 here, because the reward always goes through the gift box.
        sc.isGift = 1;

        return toJson(sc);
    }
}
