/*
 * Spends one potion of time to set the player's auto fishing count back to its maximum. The potion
 * is found by ticket type and index in the item inventory. It is spent only after the stock check,
 * and the game db is saved right after. The reply reports the potion count that is left.
 */
using UnityEngine;

/// <summary>
/// Uses one potion of time to refill the auto fishing count; time_pass is the potions left.
/// </summary>
public class VirtualServerPostItemClearCount : VirtualServerPost
{
    public VirtualServerPostItemClearCount() { }

    public override string post(string sendPacket)
    {
        CS_ItemClearCount cs = fromJson<CS_ItemClearCount>(sendPacket);

        VirtualUserItemInventoriesDAO userItemInventoriesDAO = new VirtualUserItemInventoriesDAO();
        VirtualInventoryItem potion = userItemInventoriesDAO.readUserItemByItemIdxAndType(cs.uidx, VirtualConfigGame.ITEM_TYPE.TICKET, VirtualConfigGame.TICKET_ITEM_IDX.POTION_OF_TIME);
        // A missing stack and a stack of zero or less both count as no potion.
        if (null == potion || 0 >= potion.item_count)
        {
            return toError(eServerError.ERR_USER_TICKET_NOT_ENOUGH);
        }

        userItemInventoriesDAO.useItem(cs.uidx, potion, 1);
        VirtualUserGameDB userGameDB = new VirtualUserGameDAO().readUserGame(cs.uidx);
        // The count is set to max_auto_count, not raised by a step. Any count left before the
        // potion is used is simply overwritten.
        userGameDB.auto_count = userGameDB.max_auto_count;
        VirtualDB.update(userGameDB);

        SC_ItemClearCount sc = new SC_ItemClearCount();
        // This is read from the potion object after useItem, so it shows whatever count useItem
        // left on that object.
        sc.time_pass = potion.item_count;

        return toJson(sc);
    }
}
