/*
 * Opens an event map for a fee. It checks the map against the event map table, checks the user has
 * the entrance gold, and asks the event map state to open it for the table's active time. It then
 * takes the gold, saves both records and returns the gold left.
 */
using UnityEngine;

public class VirtualServerPostEventMapOpen : VirtualServerPost
{
    public VirtualServerPostEventMapOpen() { }

    public override string post(string sendPacket)
    {
        CS_EventMapOpen cs = fromJson<CS_EventMapOpen>(sendPacket);

        TBEventMap eventMap = TableManager.Instance.GetEventMap(cs.mapIdx);
        if(eventMap == null)
        {
            // A map index missing from the event map table is rejected before any user data is
            // read.
            return toError(eServerError.ERR_INVALID_PARAMS);
        }

        VirtualUserGameDB userGame = VirtualUserGameDB.get();

        // Equal gold is enough: with 500 gold and a 500 fee the open goes ahead and leaves 0.
        if(userGame.gold < eventMap.EntranceGold)
        {
            return toError(eServerError.ERR_NOT_ENOUGH_GOLD);
        }

        VirtualEventMapDB eventMapDB = VirtualEventMapDB.get();
        if (eventMapDB.setOpen(cs.mapIdx, eventMap.ActiveTime) == false)
        {
            return toError(eServerError.ERR_MAP_NOT_EXIST);
        }

        // Gold is taken only once setOpen succeeds, so a setOpen failure costs nothing.
        userGame.gold -= eventMap.EntranceGold;
        VirtualDB.update(userGame);

        VirtualDB.update(eventMapDB);

        SC_EventMapOpen sc = new SC_EventMapOpen();
        sc.gold = userGame.gold;

        return toJson(sc);
    }
}
