/*
 * Lists the user's aquariums with their scale, current scale and master flag. It also attaches the
 * per-aquarium maximum fish counts computed from the user's water tanks.
 */
using System.Collections.Generic;
using UnityEngine;

public class VirtualServerPostAquariums : VirtualServerPost
{
    public override string post(string sendPacket)
    {
        CS_Aquariums cs = fromJson<CS_Aquariums>(sendPacket);
        
        VirtualUserAquariumsDAO userAquariumsDAO = new VirtualUserAquariumsDAO();
        List<VirtualUserAquariumDB.Aquarium> aquariums = userAquariumsDAO.readUserAquariums(cs.uidx);

        // 수족관당 최대 어종을 측정한다.
        VirtualUserWaterTanksDAO userWaterTanksDAO = new VirtualUserWaterTanksDAO();
        List<SC_Aquariums.MaxFish> maxFish = userWaterTanksDAO.readMaxSizeFishCountPerAquarium(cs.uidx);

        SC_Aquariums sc = new SC_Aquariums();
        
        foreach (var item in aquariums)
        {
            SC_Aquariums.Aquarium aquarium = new SC_Aquariums.Aquarium();
            aquarium.idx = item.idx;
            aquarium.aquarium_idx = item.aquarium_idx;
            aquarium.scale = item.scale;
            aquarium.cur_scale = item.cur_scale;
            aquarium.is_master = item.is_master;
            sc.aquariums.Add(aquarium);
        }

        // The max fish list is passed through as built by readMaxSizeFishCountPerAquarium, not
        // matched to the aquarium entries above.
        sc.max_fish = maxFish;
        
        return toJson(sc);
    }
}
