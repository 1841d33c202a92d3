/*
 * Sells one fish. It reads the user's fish by index and sells it through the water tank DAO. It
 * then replies with the updated cash and gold and the fish list of the aquarium that fish was in.
 */
using UnityEngine;

public class VirtualServerPostFishSell : VirtualServerPost
{
    public VirtualServerPostFishSell() { }

    public override string post(string sendPacket)
    {
        CS_FishSell cs = fromJson<CS_FishSell>(sendPacket);

        eServerError err;

        VirtualUserWaterTanksDAO userWaterTanksDAO = new VirtualUserWaterTanksDAO();
        VirtualUserWaterTanksDAO.UserFish userFish = userWaterTanksDAO.readUserFishInfoByIdx(cs.uidx, cs.fish_idx, out err);
        if(isFail(err))
        {
            return toError(err);
        }

        userWaterTanksDAO.sellFishByUserFishIdx(cs.uidx, userFish, out err);
        if(isFail(err))
        {
            return toError(err);
        }

        VirtualUserGameDAO userGameDAO = new VirtualUserGameDAO();
        VirtualUserGameDB userGame = userGameDAO.readUserGame(cs.uidx);
        // The aquarium index comes from the fish record read before the sale, because the request
        // carries only the fish index.
        System.Collections.Generic.List<SC_Fishes.Fish> fishes = userWaterTanksDAO.readUserFishesByUserAquarium(cs.uidx, userFish.user_aquarium_idx);

        SC_FishSell sc = new SC_FishSell();
        sc.cash = userGame.cash;
        sc.gold = userGame.gold;
        sc.fishes = fishes;
        return toJson(sc);
    }
}
