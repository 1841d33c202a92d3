/*
 * Reports how many premium and master enchant tickets the player holds. Both are looked up by
 * ticket type and item index, and nothing is changed.
 */
using UnityEngine;

/// <summary>
/// Counts the premium and master enchant tickets the player has.
/// </summary>
public class VirtualServerPostToolTicket : VirtualServerPost
{
    public VirtualServerPostToolTicket() { }

    public override string post(string sendPacket)
    {
        CS_ToolTicket cs = fromJson<CS_ToolTicket>(sendPacket);

        VirtualUserItemInventoriesDAO userItemInventoriesDAO = new VirtualUserItemInventoriesDAO();
        VirtualInventoryItem premium = userItemInventoriesDAO.readUserItemByItemIdxAndType(cs.uidx, VirtualConfigGame.ITEM_TYPE.TICKET, VirtualConfigGame.TICKET_ITEM_IDX.PREMIUM_ENCHANT_TICKET);
        VirtualInventoryItem master = userItemInventoriesDAO.readUserItemByItemIdxAndType(cs.uidx, VirtualConfigGame.ITEM_TYPE.TICKET, VirtualConfigGame.TICKET_ITEM_IDX.MASTER_ENCHANT_TICKET);

        SC_ToolTicket sc = new SC_ToolTicket();
        // A missing stack is reported as 0 rather than as an error.
        sc.premium = null == premium ? 0 : premium.item_count;
        sc.master = null == master ? 0 : master.item_count;

        return toJson(sc);
    }
}
