/*
 * Marks one owned item as equipped. Rods and reels are looked up in the tool inventory and
 * everything else in the item inventory, by both user item idx and type. Boosts can be equipped
 * side by side. For every other type, all items of that type are unequipped first, so only one
 * stays equipped. The inventory db of the same kind is then saved, and the reply describes the
 * equipped item.
 */
using UnityEngine;

/// <summary>
/// Equips a tool or an item of the bag in place of the one of its type; boosts are equipped beside
/// each other. Tickets and used-up items can't be equipped.
/// </summary>
public class VirtualServerPostItemEquip : VirtualServerPost
{
    public VirtualServerPostItemEquip() { }

    public override string post(string sendPacket)
    {
        CS_ItemEquip cs = fromJson<CS_ItemEquip>(sendPacket);

        // Only "rod" and "reel" count as tools; every other type string reads the item inventory.
        bool isTool = "rod" == cs.item_type || "reel" == cs.item_type;
        System.Collections.Generic.List<VirtualInventoryItem> owned = isTool
            ? new VirtualUserToolInventoriesDAO().readUserTools(cs.uidx)
            : new VirtualUserItemInventoriesDAO().readUserItems(cs.uidx);

        // Both the user item idx and the type must match, so an idx sent with the wrong type is
        // not found.
        VirtualInventoryItem item = owned.Find(i => i.idx == cs.item_idx && i.item_type == cs.item_type);
        if (null == item)
        {
            return toError(eServerError.ERR_USER_ITEM_NOT_EXIST);
        }
        if ("y" == item.equipped)
        {
            return toError(eServerError.ERR_ALREADY_EQUIPPED_ITEM);
        }
        // Empty stacks, tickets and currency are refused, even when everything else matches.
        if (0 >= item.item_count || "ticket" == item.item_type || "currency" == item.item_type)
        {
            return toError(eServerError.ERR_CAN_NOT_EQUIP_ITEM);
        }

        // Example: fish_line A is equipped and B is requested, so A becomes "n" and B "y". Two
        // boosts can both stay "y".
        if ("boost" != item.item_type)
        {
            foreach (VirtualInventoryItem other in owned.FindAll(i => i.item_type == item.item_type))
            {
                other.equipped = "n";
            }
        }
        item.equipped = "y";

        // The inventory db saved is the one matching the list that was read.
        if (isTool)
        {
            VirtualDB.update(VirtualUserToolInventoryDB.get());
        }
        else
        {
            VirtualDB.update(VirtualUserItemInventoryDB.get());
        }

        SC_ItemEquip sc = new SC_ItemEquip();
        sc.user_item_idx = item.idx;
        sc.item_type = item.item_type;
        sc.item_idx = item.item_idx;
        sc.item_count = item.item_count;

        return toJson(sc);
    }
}
