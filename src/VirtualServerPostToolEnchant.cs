/*
 * Tries to raise a tool to the next row of its enchant table. The current row gives the next
 * index, the gold price and the success rate; a next index of 0 stops the call. The cost is paid
 * and saved before the roll, so a failed roll still costs gold or a ticket. On success the tool
 * takes the next row's index, and its count and max both become that row's durability. The reply
 * carries only SUCCESS or FAIL.
 */
using UnityEngine;

/// <summary>
/// Enchants a tool one row up its enchant table: a normal enchant (n) pays the row's gold and
/// succeeds at its rate, a premium one (p) takes a premium ticket and doubles the rate, a master one
/// (m) takes a master ticket and always succeeds. Success brings the new row's durability.
/// </summary>
public class VirtualServerPostToolEnchant : VirtualServerPost
{
    public VirtualServerPostToolEnchant() { }

    public override string post(string sendPacket)
    {
        CS_ToolEnchant cs = fromJson<CS_ToolEnchant>(sendPacket);

        eServerError error;
        VirtualUserToolInventoriesDAO userToolInventoriesDAO = new VirtualUserToolInventoriesDAO();
        // A missing tool ends the call with the error from readUserToolByIdx.
        VirtualInventoryItem tool = userToolInventoriesDAO.readUserToolByIdx(cs.uidx, cs.item_idx, out error);
        if (isFail(error))
        {
            return toError(error);
        }

        long nextIdx;
        long price;
        int successRate;
        // Any tool that is not "reel" is read from the rod enchant table.
        if (tool.item_type.Equals("reel"))
        {
            TBReelEnchant reel = TableManager.Instance.GetReelEnchant(tool.item_idx);
            nextIdx = reel.NextIdx;
            price = reel.EnchantPrice;
            successRate = reel.SuccessRate;
        }
        else
        {
            TBRodEnchant rod = TableManager.Instance.GetRodEnchant(tool.item_idx);
            nextIdx = rod.NextIdx;
            price = rod.EnchantPrice;
            successRate = rod.SuccessRate;
        }

        // A next index of 0 marks the last row, so the tool cannot be enchanted further.
        if (0 == nextIdx)
        {
            return toError(eServerError.ERR_CAN_NOT_ENCHANT_ITEM);
        }

        VirtualUserItemInventoriesDAO userItemInventoriesDAO = new VirtualUserItemInventoriesDAO();
        VirtualUserGameDB userGameDB = new VirtualUserGameDAO().readUserGame(cs.uidx);
        if (VirtualConfigGame.ENCHANT_TYPE.NORMAL == cs.type)
        {
            if (userGameDB.gold < price)
            {
                return toError(eServerError.ERR_NOT_ENOUGH_GOLD);
            }
            // The price is narrowed to int and subtracted by adding its negative to the gold goods
            // type.
            userGameDB.addItem(Global.goodsType.g.ToString(), (int) -price);
            VirtualDB.update(userGameDB);
        }
        else if (VirtualConfigGame.ENCHANT_TYPE.PREMIUM == cs.type || VirtualConfigGame.ENCHANT_TYPE.MASTER == cs.type)
        {
            bool isMaster = VirtualConfigGame.ENCHANT_TYPE.MASTER == cs.type;
            // The enchant type decides which ticket is required and which error is returned when
            // it is missing.
            long ticketIdx = isMaster ? VirtualConfigGame.TICKET_ITEM_IDX.MASTER_ENCHANT_TICKET : VirtualConfigGame.TICKET_ITEM_IDX.PREMIUM_ENCHANT_TICKET;
            VirtualInventoryItem ticket = userItemInventoriesDAO.readUserItemByItemIdxAndType(cs.uidx, VirtualConfigGame.ITEM_TYPE.TICKET, ticketIdx);
            if (null == ticket || 0 >= ticket.item_count)
            {
                return toError(isMaster ? eServerError.ERR_NOT_ENOUGH_MASTER_ENCHANT_TICKET : eServerError.ERR_NOT_ENOUGH_PREMIUM_ENCHANT_TICKET);
            }
            userItemInventoriesDAO.useItem(cs.uidx, ticket, 1);
            // Example: a base rate of 30 becomes 60 with a premium ticket. A master ticket sets
            // 100, and any rate of 50 or more also reaches 100 when doubled.
            successRate = isMaster ? 100 : successRate * 2;
        }
        else
        {
            return toError(eServerError.ERR_INVALID_PARAMS);
        }

        SC_ToolEnchant sc = new SC_ToolEnchant();
        // The result defaults to FAIL, and the tool is left unchanged unless the roll passes.
        sc.enchant = VirtualConfigGame.ENCHANT_RESULT.FAIL;
        // Random.Range with ints gives 0 to 99, so a rate of 100 or more always succeeds and 0
        // never does.
        if (Random.Range(0, 100) < successRate)
        {
            // Durability comes from the next row, not the current one.
            long durability = tool.item_type.Equals("reel") ? TableManager.Instance.GetReelEnchant(nextIdx).Durability : TableManager.Instance.GetRodEnchant(nextIdx).Durability;
            tool.item_idx = nextIdx;
            tool.item_count = (int) durability;
            tool.max_count = durability;
            VirtualDB.update(VirtualUserToolInventoryDB.get());
            sc.enchant = VirtualConfigGame.ENCHANT_RESULT.SUCCESS;
        }

        return toJson(sc);
    }
}
