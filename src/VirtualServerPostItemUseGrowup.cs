/*
 * Uses one GROW_UP ticket to bring a kept fish's max_date earlier by the ticket row's Value in
 * hours. The ticket is checked first, then the fish in the water tank, which must not be deleted
 * and must have a max_date still in the future. Only after all checks pass is the ticket spent and
 * the new date saved. The reply gives cash and gold.
 */
#region

using System;
using UnityEngine;

#endregion

/// <summary>
/// Uses one grow-up ticket on a kept fish: the fish is full grown its value in hours sooner.
/// </summary>
public class VirtualServerPostItemUseGrowup : VirtualServerPost
{
    public VirtualServerPostItemUseGrowup() { }

    public override string post(string sendPacket)
    {
        CS_ItemUseGrowup cs = fromJson<CS_ItemUseGrowup>(sendPacket);

        VirtualUserItemInventoriesDAO userItemInventoriesDAO = new VirtualUserItemInventoriesDAO();
        VirtualInventoryItem item = userItemInventoriesDAO.readUserItemByIdx(cs.uidx, cs.item_idx);
        if (null == item)
        {
            return toError(eServerError.ERR_USER_ITEM_NOT_EXIST);
        }
        TBTicket tbTicket = "ticket" == item.item_type ? TableManager.Instance.GetTicket(item.item_idx) : null;
        if (null == tbTicket || VirtualConfigGame.TICKET_TYPE.GROW_UP != tbTicket.Type || 0 >= item.item_count)
        {
            return toError(eServerError.ERR_CAN_NOT_USE_THIS_ITEM);
        }

        // The fish is matched by idx among tanks whose deleted flag is not "y".
        VirtualUserWaterTankDB.WaterTank fish = VirtualUserWaterTankDB.get().waterTanks.Find(t => t.idx == cs.fish_idx && "y" != t.deleted);
        if (null == fish)
        {
            return toError(eServerError.ERR_USER_FISH_NOT_EXIST);
        }
        // A fish with no max_date, or one already full grown, cannot take the ticket.
        if (string.IsNullOrEmpty(fish.max_date) || DateTime.Parse(fish.max_date) <= DateTime.Now)
        {
            return toError(eServerError.ERR_USER_CAN_NOT_USE_GROW_UP_ITEM);
        }

        userItemInventoriesDAO.useItem(cs.uidx, item, 1);
        // Example: max_date 18:00 and Value 3 give 15:00. The date is parsed and written back with
        // the default string format.
        fish.max_date = DateTime.Parse(fish.max_date).AddHours(-tbTicket.Value).ToString();
        VirtualDB.update(VirtualUserWaterTankDB.get());

        VirtualUserGameDB userGameDB = new VirtualUserGameDAO().readUserGame(cs.uidx);
        SC_ItemUseGrowup sc = new SC_ItemUseGrowup();
        sc.cash = userGameDB.cash;
        sc.gold = userGameDB.gold;

        return toJson(sc);
    }
}
