/*
 * Evolves a tool into the evolved enchant row named by its evolution material row, which is looked
 * up by the tool's type and enchant index. The row names one material. If the material is a rod or
 * reel, a different owned tool with the same type and index is removed whole; otherwise one item
 * is spent from the item inventory. The tool then takes the evolved index at full durability, and
 * the tool inventory db is saved once for both the removal and the change.
 */
using UnityEngine;

/// <summary>
/// Evolves a tool: takes one of the breakthrough item its evolution row names and turns the tool
/// into the row's evolved enchant row, at full durability.
/// </summary>
public class VirtualServerPostToolEvolution : VirtualServerPost
{
    public VirtualServerPostToolEvolution() { }

    public override string post(string sendPacket)
    {
        CS_ToolEvolution cs = fromJson<CS_ToolEvolution>(sendPacket);

        eServerError error;
        VirtualUserToolInventoriesDAO userToolInventoriesDAO = new VirtualUserToolInventoriesDAO();
        VirtualInventoryItem tool = userToolInventoriesDAO.readUserToolByIdx(cs.uidx, cs.item_idx, out error);
        if (isFail(error))
        {
            return toError(error);
        }

        TBEvolutionMaterial tbEvolution = new VirtualEvolutionMaterialsDAO().readEvolutionMaterialsByTypeAndIdx(cs.uidx, tool.item_type, tool.item_idx, out error);
        if (isFail(error))
        {
            return toError(error);
        }

        string materialType = tbEvolution.MaterialItemList.MaterialItemType;
        long materialIdx = tbEvolution.MaterialItemList.MaterialItemIdx;
        // A tool used as material is matched by type and enchant index, never the evolving tool
        // itself. The whole tool is taken.
        if (materialType.Equals("rod") || materialType.Equals("reel"))
        {
            VirtualInventoryItem spare = userToolInventoriesDAO.readUserTools(cs.uidx).Find(t => t != tool && t.item_type == materialType && t.item_idx == materialIdx);
            if (null == spare)
            {
                return toError(eServerError.ERR_USER_MATERIAL_NOT_ENOUGH);
            }
            // This removal is kept in memory only; the update after the tool change saves it.
            VirtualUserToolInventoryDB.get().items.Remove(spare);
        }
        else
        {
            VirtualUserItemInventoriesDAO userItemInventoriesDAO = new VirtualUserItemInventoriesDAO();
            VirtualInventoryItem material = userItemInventoriesDAO.readUserItemByItemIdxAndType(cs.uidx, materialType, materialIdx);
            if (null == material || 0 >= material.item_count)
            {
                return toError(eServerError.ERR_USER_MATERIAL_NOT_ENOUGH);
            }
            userItemInventoriesDAO.useItem(cs.uidx, material, 1);
        }

        // Durability comes from the evolved row, and count and max are both set to it, so the tool
        // ends fully repaired.
        long durability = tool.item_type.Equals("reel") ? TableManager.Instance.GetReelEnchant(tbEvolution.EvolutionItemIdx).Durability : TableManager.Instance.GetRodEnchant(tbEvolution.EvolutionItemIdx).Durability;
        tool.item_idx = tbEvolution.EvolutionItemIdx;
        tool.item_count = (int) durability;
        tool.max_count = durability;
        VirtualDB.update(VirtualUserToolInventoryDB.get());

        return toJson(new SC_ToolEvolution());
    }
}
