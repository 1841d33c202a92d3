/*
 * Buys an aquarium for the user. An aquarium the user already bought is refused. The price from
 * the aquarium table is checked against the user's cash or gold, and then the purchase is stored.
 * The reply carries balances read after buying plus the full list of the user's aquariums.
 */
using System.Collections.Generic;

public class VirtualServerPostAquariumBuy : VirtualServerPost
{
    public override string post(string sendPacket)
    {
        CS_AquariumBuy cs = fromJson<CS_AquariumBuy>(sendPacket);
        
        VirtualUserAquariumsDAO userAquariumsDAO = new VirtualUserAquariumsDAO();
        
        // 1. 생성하려는 수족관을 구매한 수족관인지 체크한다. 이미 구매한 수족관이면 구매할수 없다.
        if (userAquariumsDAO.checkBoughtAquarium(cs.uidx, cs.aquarium_idx))
        {
            return toError(eServerError.ERR_ALREADY_BOUGHT_AQUARIUM);
        }

        // 2. 유저의 재화 데이터를 가져온다.
        VirtualUserGameDAO userGameDAO = new VirtualUserGameDAO();
        VirtualUserGameDB userGameDB = userGameDAO.readUserGame(cs.uidx);

        // 3. 수족관 테이블 정보를 가져온다.
        eServerError error;
        VirtualAquariumsDAO aquariumsDAO = new VirtualAquariumsDAO();
        TBAquarium tbAquarium = aquariumsDAO.readAquariumByIdx(cs.uidx, cs.aquarium_idx, out error);
        if (isFail(error))
        {
            return toError(error);
        }

        // 4. 구매에 필요한 재화가 충분한지 체크한다.
        if (tbAquarium.PriceType == Global.goodsType.c.ToString() && userGameDB.cash >= tbAquarium.Price)
        {
        }
        else if (tbAquarium.PriceType == Global.goodsType.g.ToString() && userGameDB.gold >= tbAquarium.Price)
        {
        }
        else
        {
            // Any failing price type other than cash, including an unknown one, is reported as not
            // enough gold.
            if (tbAquarium.PriceType == Global.goodsType.c.ToString())
            {
                return toError(eServerError.ERR_NOT_ENOUGH_CASH);
            }
            
            return toError(eServerError.ERR_NOT_ENOUGH_GOLD);
        }

        // 5. 수족관 구매 DB를 반영한다.
        long userAquariumIdx = userAquariumsDAO.buyUserAquarium(cs.uidx, tbAquarium);

        // 7 . 재화를 읽어온다.
        userGameDB = userGameDAO.readUserGame(cs.uidx);
        
        // 8. 사용중인 수족관 리스트를 가져온다.
        List<VirtualUserAquariumDB.Aquarium> aquariums = userAquariumsDAO.readUserAquariums(cs.uidx);
        
        SC_AquariumBuy sc = new SC_AquariumBuy();
        sc.cash = userGameDB.cash;
        sc.gold = userGameDB.gold;
        
        foreach (var item in aquariums)
        {
            // Each stored aquarium is copied into the shared SC_Aquariums item type used by the
            // aquarium list reply.
            SC_Aquariums.Aquarium aquarium = new SC_Aquariums.Aquarium();
            aquarium.idx = item.idx;
            aquarium.aquarium_idx = item.aquarium_idx;
            aquarium.scale = item.scale;
            aquarium.cur_scale = item.cur_scale;
            aquarium.is_master = item.is_master;
            sc.aquariums.Add(aquarium);
        }

        return toJson(sc);
    }
}
