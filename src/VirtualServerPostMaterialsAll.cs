/*
 * Returns every evolution material the user holds. The list from VirtualUserEvolutionMaterialsDAO
 * is copied entry by entry into SC_MaterialsAll, keeping only the material idx and count. An empty
 * list gives an empty materials array.
 */
using UnityEngine;                          // JsonUtility 사용 시 이거
using System.Collections.Generic;

// 가방에 소지중이인 진화 재료 전체 가져오기
public class VirtualServerPostMaterialsAll : VirtualServerPost
{
    public override string post(string sendPacket)
    {        
        CS_MaterialsAll cs = fromJson<CS_MaterialsAll>(sendPacket);

        // 진화에 필요한 물품 목록
        VirtualUserEvolutionMaterialsDAO pluginMaterial = new VirtualUserEvolutionMaterialsDAO();
        List<VirtualUserEvolutionMaterialDB.EvolutionMaterial> materials = pluginMaterial.readUserEvolutionMaterials(cs.uidx);

        SC_MaterialsAll sc = new SC_MaterialsAll();

        foreach (VirtualUserEvolutionMaterialDB.EvolutionMaterial val in materials)
        {          
            SC_MaterialsAll.Material material = new SC_MaterialsAll.Material();

            material.material_idx = val.material_idx;
            material.material_count = val.material_count;

            sc.materials.Add(material);
        }
        return toJson(sc);
    }
}
