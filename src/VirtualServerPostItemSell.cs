/*
 * Sells one whole inventory stack for gold. sellPrice looks up the price in the table that matches
 * the item type. Rods and reels are sold once at their price, and other stacks at price times
 * count. Equipped items and items priced at zero or less are refused. The gold is saved first,
 * then the stack is removed from its inventory db and saved. The reply gives the new cash and
 * gold.
 */
using UnityEngine;

/// <summary>
/// Sells a whole stack of the bag for its table's sell price in gold; what is equipped can't be sold.
/// </summary>
public class VirtualServerPostItemSell : VirtualServerPost
{
    public VirtualServerPostItemSell() { }

    public override string post(string sendPacket)
    {
        CS_ItemSell cs = fromJson<CS_ItemSell>(sendPacket);

        bool isTool = "rod" == cs.item_type || "reel" == cs.item_type;
        VirtualInventoryItem item = (isTool
            ? new VirtualUserToolInventoriesDAO().readUserTools(cs.uidx)
            : new VirtualUserItemInventoriesDAO().readUserItems(cs.uidx)).Find(i => i.idx == cs.item_idx && i.item_type == cs.item_type);
        if (null == item)
        {
            return toError(eServerError.ERR_USER_ITEM_NOT_EXIST);
        }
        if ("y" == item.equipped)
        {
            return toError(eServerError.ERR_CAN_NOT_SELL);
        }

        // A price of zero or less means the item cannot be sold. Unknown types and missing table
        // rows return 0.
        long price = sellPrice(item);
        if (0 >= price)
        {
            return toError(eServerError.ERR_CAN_NOT_SELL);
        }

        VirtualUserGameDB userGameDB = new VirtualUserGameDAO().readUserGame(cs.uidx);
        // Example: a fish_bait stack of 5 at price 30 gives 150 gold, while a rod gives its price
        // once.
        userGameDB.gold += isTool ? price : price * item.item_count;
        VirtualDB.update(userGameDB);

        // The whole stack is removed, not reduced by one.
        if (isTool)
        {
            VirtualUserToolInventoryDB.get().items.Remove(item);
            VirtualDB.update(VirtualUserToolInventoryDB.get());
        }
        else
        {
            VirtualUserItemInventoryDB.get().items.Remove(item);
            VirtualDB.update(VirtualUserItemInventoryDB.get());
        }

        SC_ItemSell sc = new SC_ItemSell();
        sc.cash = userGameDB.cash;
        sc.gold = userGameDB.gold;

        return toJson(sc);
    }

    /// <summary>
    /// Rods and reels are priced in two steps: the enchant row gives RodIdx or ReelIdx, and the
    /// base rod or reel row gives SellPrice. Lines, baits, ground baits and tickets are looked up
    /// directly and give 0 when their row is missing. Any other type gives 0.
    /// </summary>
    private long sellPrice(VirtualInventoryItem item)
    {
        TableManager table = TableManager.Instance;
        switch (item.item_type)
        {
            case "rod":
                return table.GetRod(table.GetRodEnchant(item.item_idx).RodIdx).SellPrice;
            case "reel":
                return table.GetReel(table.GetReelEnchant(item.item_idx).ReelIdx).SellPrice;
            case "fish_line":
                return null == table.GetFishLine(item.item_idx) ? 0 : table.GetFishLine(item.item_idx).SellPrice;
            case "fish_bait":
                return null == table.GetFishBait(item.item_idx) ? 0 : table.GetFishBait(item.item_idx).SellPrice;
            case "ground_bait":
                return null == table.GetGroundBait(item.item_idx) ? 0 : table.GetGroundBait(item.item_idx).SellPrice;
            case "ticket":
                return null == table.GetTicket(item.item_idx) ? 0 : table.GetTicket(item.item_idx).SellPrice;
            default:
                return 0;
        }
    }
}
