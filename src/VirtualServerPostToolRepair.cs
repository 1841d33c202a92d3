/*
 * Repairs a tool to full durability and charges gold for each missing point. The gold check and
 * charge come before the tool changes, and both the game db and the tool inventory db are saved.
 * The reply gives currencies and the repaired tool.
 */
using UnityEngine;

/// <summary>
/// Repairs a tool to its full durability for tool_repair_price gold a point.
/// </summary>
public class VirtualServerPostToolRepair : VirtualServerPost
{
    public VirtualServerPostToolRepair() { }

    public override string post(string sendPacket)
    {
        CS_ToolRepair cs = fromJson<CS_ToolRepair>(sendPacket);

        eServerError error;
        VirtualInventoryItem tool = new VirtualUserToolInventoriesDAO().readUserToolByIdx(cs.uidx, cs.item_idx, out error);
        if (isFail(error))
        {
            return toError(error);
        }

        VirtualUserGameDB userGameDB = new VirtualUserGameDAO().readUserGame(cs.uidx);
        // Example: max 100, count 60 and tool_repair_price 5 give 40 × 5 = 200 gold. A tool
        // already at full durability costs 0 and passes.
        long price = (tool.max_count - tool.item_count) * TableManager.Instance.GetGlobalInt("tool_repair_price");
        if (userGameDB.gold < price)
        {
            return toError(eServerError.ERR_NOT_ENOUGH_GOLD);
        }

        // The price is narrowed to int and subtracted by adding its negative to the gold goods
        // type.
        userGameDB.addItem(Global.goodsType.g.ToString(), (int) -price);
        VirtualDB.update(userGameDB);
        // Count is set to max, so the tool's count equals its max after the repair.
        tool.item_count = (int) tool.max_count;
        VirtualDB.update(VirtualUserToolInventoryDB.get());

        SC_ToolRepair sc = new SC_ToolRepair();
        sc.cash = userGameDB.cash;
        sc.gold = userGameDB.gold;
        sc.user_item_idx = tool.idx;
        sc.item_type = tool.item_type;
        sc.item_idx = tool.item_idx;
        sc.item_count = tool.item_count;

        return toJson(sc);
    }
}
