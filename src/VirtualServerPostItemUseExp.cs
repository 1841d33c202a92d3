/*
 * Uses one EXP_UP ticket and adds the ticket row's Value to the player's exp. The item must be a
 * ticket whose table row has that type and a count above zero. Only then is one ticket spent and
 * addExp called. The game db is read again afterwards, so the reply shows the level and exp after
 * any level-ups.
 */
using UnityEngine;

/// <summary>
/// Uses one exp ticket: its value in exp, with the level-ups it brings.
/// </summary>
public class VirtualServerPostItemUseExp : VirtualServerPost
{
    public VirtualServerPostItemUseExp() { }

    public override string post(string sendPacket)
    {
        CS_ItemUseExp cs = fromJson<CS_ItemUseExp>(sendPacket);

        VirtualUserItemInventoriesDAO userItemInventoriesDAO = new VirtualUserItemInventoriesDAO();
        VirtualInventoryItem item = userItemInventoriesDAO.readUserItemByIdx(cs.uidx, cs.item_idx);
        if (null == item)
        {
            return toError(eServerError.ERR_USER_ITEM_NOT_EXIST);
        }
        // Non-ticket items never reach the ticket table; they fall through to the "can't use"
        // error.
        TBTicket tbTicket = "ticket" == item.item_type ? TableManager.Instance.GetTicket(item.item_idx) : null;
        if (null == tbTicket || VirtualConfigGame.TICKET_TYPE.EXP_UP != tbTicket.Type || 0 >= item.item_count)
        {
            return toError(eServerError.ERR_CAN_NOT_USE_THIS_ITEM);
        }

        userItemInventoriesDAO.useItem(cs.uidx, item, 1);
        VirtualUserGameDAO userGameDAO = new VirtualUserGameDAO();
        // The bool returned by addExp becomes isGift in the reply.
        bool levelUp = userGameDAO.addExp(cs.uidx, tbTicket.Value);

        // This is read after addExp so the level, exp and max exp include its changes.
        VirtualUserGameDB userGameDB = userGameDAO.readUserGame(cs.uidx);
        SC_ItemUseExp sc = new SC_ItemUseExp();
        sc.cash = userGameDB.cash;
        sc.gold = userGameDB.gold;
        sc.hook = userGameDB.hook;
        sc.level = userGameDB.level;
        sc.exp = userGameDB.exp;
        sc.max_exp = userGameDB.max_exp;
        sc.vip_level = userGameDB.vip_level;
        sc.vip_exp = userGameDB.vip_exp;
        sc.vip_max_exp = userGameDB.vip_max_exp;
        sc.isGift = levelUp ? 1 : 0;

        return toJson(sc);
    }
}
