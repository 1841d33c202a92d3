/*
 * Opens one MATERIAL ticket into one evolution material. The ticket must be a ticket item whose
 * table row has the MATERIAL type and whose count is above zero. One ticket is spent, and one of
 * the material named by the row's Value is added to the evolution material db and saved. The reply
 * is empty.
 */
using UnityEngine;

/// <summary>
/// Opens one material ticket into an evolution material: the one its value names.
/// </summary>
public class VirtualServerPostItemUseMaterial : VirtualServerPost
{
    public VirtualServerPostItemUseMaterial() { }

    public override string post(string sendPacket)
    {
        CS_ItemUseMaterial cs = fromJson<CS_ItemUseMaterial>(sendPacket);

        VirtualUserItemInventoriesDAO userItemInventoriesDAO = new VirtualUserItemInventoriesDAO();
        VirtualInventoryItem item = userItemInventoriesDAO.readUserItemByIdx(cs.uidx, cs.item_idx);
        if (null == item)
        {
            return toError(eServerError.ERR_USER_ITEM_NOT_EXIST);
        }
        TBTicket tbTicket = "ticket" == item.item_type ? TableManager.Instance.GetTicket(item.item_idx) : null;
        if (null == tbTicket || VirtualConfigGame.TICKET_TYPE.MATERIAL != tbTicket.Type || 0 >= item.item_count)
        {
            return toError(eServerError.ERR_CAN_NOT_USE_THIS_ITEM);
        }

        userItemInventoriesDAO.useItem(cs.uidx, item, 1);
        VirtualUserEvolutionMaterialDB materials = VirtualUserEvolutionMaterialDB.get();
        // The ticket row's Value is used as the material index, and one unit is added.
        materials.addItem(tbTicket.Value, 1);
        VirtualDB.update(materials);

        return toJson(new SC_ItemUseMaterial());
    }
}
