/*
 * Reports how many normal and luxury box keys a user holds, reading each as a ticket item from the
 * item inventory.
 */
using UnityEngine;

public class VirtualServerPostChestEnter : VirtualServerPost
{
    public VirtualServerPostChestEnter() { }

    public override string post(string sendPacket)
    {
        CS_ChestEnter cs = fromJson<CS_ChestEnter>(sendPacket);

        VirtualUserItemInventoriesDAO userItemInventoriesDAO = new VirtualUserItemInventoriesDAO();
        VirtualInventoryItem normal_box_key = userItemInventoriesDAO.readUserItemByItemIdxAndType(cs.uidx, VirtualConfigGame.ITEM_TYPE.TICKET, VirtualConfigGame.TICKET_ITEM_IDX.NORMAL_BOX_KEY);
        VirtualInventoryItem luxury_box_key = userItemInventoriesDAO.readUserItemByItemIdxAndType(cs.uidx, VirtualConfigGame.ITEM_TYPE.TICKET, VirtualConfigGame.TICKET_ITEM_IDX.LUXURY_BOX_KEY);

        SC_ChestEnter sc = new SC_ChestEnter();
        // A missing key row yields 0 instead of an error, so the reply always carries both counts,
        // even for a user who has never owned a key.
        sc.normal = (normal_box_key != null) ? normal_box_key.item_count : 0;
        sc.luxury = (luxury_box_key != null) ? luxury_box_key.item_count : 0;

        return toJson(sc);
    }
}
