/*
 * Sells the max-size fishes in one aquarium through the water tank DAO, then returns the cash,
 * gold and the aquarium's remaining fish list; a DAO error is returned unchanged.
 */
using UnityEngine;

public class VirtualServerPostFishSellMax : VirtualServerPost
{
    public VirtualServerPostFishSellMax() { }

    public override string post(string sendPacket)
    {
        CS_FishSellMax cs = fromJson<CS_FishSellMax>(sendPacket);

        // aquariumIdx is a copy of cs.aquarium_idx; the sell uses the field and the re-read uses
        // the copy, so both refer to the same aquarium.
        int aquariumIdx = cs.aquarium_idx;

        eServerError err;

        VirtualUserWaterTanksDAO userWaterTanksDAO = new VirtualUserWaterTanksDAO();
        userWaterTanksDAO.sellMaxSizeFishes(cs.uidx, cs.aquarium_idx, out err);
        if (isFail(err))
        {
            return toError(err);
        }

        VirtualUserGameDAO userGameDAO = new VirtualUserGameDAO();
        VirtualUserGameDB userGame = userGameDAO.readUserGame(cs.uidx);
        System.Collections.Generic.List<SC_Fishes.Fish> fishes = userWaterTanksDAO.readUserFishesByUserAquarium(cs.uidx, aquariumIdx);

        SC_FishSellMax sc = new SC_FishSellMax();
        sc.cash = userGame.cash;
        sc.gold = userGame.gold;
        sc.fishes = fishes;
        return toJson(sc);
    }
}
