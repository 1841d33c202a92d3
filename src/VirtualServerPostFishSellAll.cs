/*
 * Sells all fish in one aquarium through the water tank DAO. On success it replies with the user's
 * cash and gold plus the aquarium's fish list.
 */
using UnityEngine;

public class VirtualServerPostFishSellAll : VirtualServerPost
{
    public VirtualServerPostFishSellAll() { }

    public override string post(string sendPacket)
    {
        CS_FishSellAll cs = fromJson<CS_FishSellAll>(sendPacket);

        eServerError err;

        VirtualUserWaterTanksDAO userWaterTanksDAO = new VirtualUserWaterTanksDAO();
        userWaterTanksDAO.sellAllFishesByAquariumIdx(cs.uidx, cs.aquarium_idx, out err);
        if (isFail(err))
        {
            return toError(err);
        }

        VirtualUserGameDAO userGameDAO = new VirtualUserGameDAO();
        // Balances and fish are read only after the sale succeeds, so the reply shows the state
        // after selling.
        VirtualUserGameDB userGame = userGameDAO.readUserGame(cs.uidx);
        System.Collections.Generic.List<SC_Fishes.Fish> fishes = userWaterTanksDAO.readUserFishesByUserAquarium(cs.uidx, cs.aquarium_idx);

        SC_FishSellAll sc = new SC_FishSellAll();
        sc.cash = userGame.cash;
        sc.gold = userGame.gold;
        sc.fishes = fishes;
        return toJson(sc);
    }
}
