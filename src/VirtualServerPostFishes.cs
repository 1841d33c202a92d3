/*
 * Lists the fish in one of the user's aquariums, first looking the aquarium up by user and
 * aquarium index.
 */
using UnityEngine;

public class VirtualServerPostFishes : VirtualServerPost
{
    public VirtualServerPostFishes() { }

    public override string post(string sendPacket)
    {
        CS_Fishes cs = fromJson<CS_Fishes>(sendPacket);

        VirtualUserAquariumsDAO userAquariumsDAO = new VirtualUserAquariumsDAO();
        VirtualUserAquariumDB.Aquarium userAquarium = userAquariumsDAO.readUserAquariumByIdx(cs.uidx, cs.aquarium_idx);
        // A null aquarium ends the request with ERR_USER_AQUARIUM_NOT_EXIST before any fish are
        // read from the water tank DAO.
        if(userAquarium == null)
        {
            return toError(eServerError.ERR_USER_AQUARIUM_NOT_EXIST);
        }

        VirtualUserWaterTanksDAO userWaterTanksDAO = new VirtualUserWaterTanksDAO();
        System.Collections.Generic.List<SC_Fishes.Fish> fishes = userWaterTanksDAO.readUserFishesByUserAquarium(cs.uidx, cs.aquarium_idx);

        SC_Fishes sc = new SC_Fishes();
        sc.fishes = fishes;

        return toJson(sc);
    }

}
