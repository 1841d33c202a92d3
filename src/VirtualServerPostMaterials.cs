/*
 * Reports what one of the user's tools needs for evolution. The tool is looked up by its inventory
 * idx, and its evolution material row is read by the tool's type and item idx. The owned quantity
 * of the material that row names is then counted in the tool or item inventory, depending on the
 * material's type. The response also lists every evolution material the user holds, and any DAO
 * failure returns its error at once.
 */
using UnityEngine;                          // JsonUtility 사용 시 이거
using System.Collections.Generic;

// 낚시대와 릴의 돌파에 필요한 재료들을 확인
public class VirtualServerPostMaterials : VirtualServerPost
{
    /// <summary>
    /// Holds the material's type, idx and owned count. It is sent with an empty type and zero
    /// values when the table row names no material.
    /// </summary>
    private class Tool
    {
        public string type;
        public long idx;
        public long count;
    }

    public override string post(string sendPacket)
    {
        CS_Materials cs = fromJson<CS_Materials>(sendPacket);
        
        long toolIdx = cs.item_idx;

        eServerError eResult;

        VirtualUserToolInventoriesDAO pluginInven = new VirtualUserToolInventoriesDAO();
        // cs.item_idx is used here as the idx of the user's tool inventory row.
        VirtualInventoryItem toolItem = pluginInven.readUserToolByIdx(cs.uidx, toolIdx, out eResult);
        if (isFail(eResult))
            return toError(eResult);

        VirtualEvolutionMaterialsDAO pluginEvMaterial = new VirtualEvolutionMaterialsDAO();
        TBEvolutionMaterial tbEvolutionMaterial = pluginEvMaterial.readEvolutionMaterialsByTypeAndIdx(cs.uidx, toolItem.item_type , toolItem.item_idx, out eResult);
        if (isFail(eResult))
            return toError(eResult);        

        string itemType = tbEvolutionMaterial.MaterialItemList.MaterialItemType;
        long itemIdx = tbEvolutionMaterial.MaterialItemList.MaterialItemIdx;

        Tool tool = new Tool();

        // The material is counted only when the row names a type and a positive idx. Otherwise the
        // else branch sends an empty type with idx and count of 0.
        if (!string.IsNullOrEmpty(itemType) && itemIdx > 0)
        {
            // rod and reel materials are counted in the tool inventory. Any other type is looked
            // up in the item inventory and its item_count is used.
            if (itemType.Equals("rod") || itemType.Equals("reel"))
            {
                int count = pluginInven.readUserToolCountByItemIdxAndType(cs.uidx, itemType, itemIdx, out eResult);
                if (isFail(eResult))
                    return toError(eResult);

                tool.type = itemType;
                tool.idx = itemIdx;
                tool.count = count;
            }
            else
            {
                VirtualUserItemInventoriesDAO pluginUserItem = new VirtualUserItemInventoriesDAO();
                VirtualInventoryItem ownItem = pluginUserItem.readUserItemByItemIdxAndType(cs.uidx, itemType, itemIdx);
                
                tool.type = itemType;
                tool.idx = itemIdx;
                // No matching item row means the user owns none, so the count is 0.
                if (ownItem == null)
                    tool.count = 0;
                else
                    tool.count = ownItem.item_count;
            }
        }
        else
        {
            tool.type = string.Empty;
            tool.idx = 0;
            tool.count = 0;
        }

        // 진화에 필요한 물품 목록
        VirtualUserEvolutionMaterialsDAO pluginMaterial = new VirtualUserEvolutionMaterialsDAO();
        // This list is independent of the tool above. It holds every evolution material the user
        // has.
        List<VirtualUserEvolutionMaterialDB.EvolutionMaterial> materials = pluginMaterial.readUserEvolutionMaterials(cs.uidx);

        SC_Materials sc = new SC_Materials();

        sc.item.type = tool.type;
        sc.item.idx = tool.idx;
        sc.item.count = tool.count;

        foreach (VirtualUserEvolutionMaterialDB.EvolutionMaterial val in materials)
        {          
            SC_Materials.Material material = new SC_Materials.Material();

            material.material_idx = val.material_idx;
            material.material_count = val.material_count;

            sc.materials.Add(material);
        }
        return toJson(sc);
    }
}
