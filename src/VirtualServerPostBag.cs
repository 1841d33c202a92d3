/*
 * Builds the bag view for a user. It reads the game row, then the item and tool inventories, and
 * copies both into one flat item list with the same five fields, items first and tools after. It
 * adds the bag size from the user row, plus an extend price and an extend size read from the
 * global table.
 */
using UnityEngine;
using System.Collections.Generic;

public class VirtualServerPostBag : VirtualServerPost
{
    public VirtualServerPostBag() { }

    public override string post(string sendPacket)
    {
        CS_Bag cs = fromJson<CS_Bag>(sendPacket);

        VirtualUserGameDAO userGameDAO = new VirtualUserGameDAO();
        VirtualUserGameDB userGameDB = userGameDAO.readUserGame(cs.uidx);

        VirtualUserItemInventoriesDAO userItemInventoriesDAO = new VirtualUserItemInventoriesDAO();
        List<VirtualInventoryItem> userItems = userItemInventoriesDAO.readUserItems(cs.uidx);

        VirtualUserToolInventoriesDAO userToolInventoriesDAO = new VirtualUserToolInventoriesDAO();
        List<VirtualInventoryItem> userTools = userToolInventoriesDAO.readUserTools(cs.uidx);

        SC_Bag sc = new SC_Bag();

        // Items and tools are copied field by field into the same SC_Bag.Item shape, so the reply
        // has one list and order is the only sign of which inventory an entry came from.
        foreach (VirtualInventoryItem userItem in userItems)
        {
            SC_Bag.Item item = new SC_Bag.Item();
            item.user_item_idx = userItem.idx;
            item.item_type = userItem.item_type;
            item.item_idx = userItem.item_idx;
            item.item_count = userItem.item_count;
            item.equipped = userItem.equipped;

            sc.items.Add(item);
        }
        foreach (VirtualInventoryItem userTool in userTools)
        {
            SC_Bag.Item item = new SC_Bag.Item();
            item.user_item_idx = userTool.idx;
            item.item_type = userTool.item_type;
            item.item_idx = userTool.item_idx;
            item.item_count = userTool.item_count;
            item.equipped = userTool.equipped;

            sc.items.Add(item);
        }

        sc.bag_size = userGameDB.bag_size;
        // The extend price is read as a string and the extend size as an int, both from the shared
        // global table rather than from user data.
        sc.extend_price = TableManager.Instance.GetGlobalStr("bag_extend_price");
        sc.extend_size = TableManager.Instance.GetGlobalInt("bag_extend_size");

        return toJson(sc);
    }

}
