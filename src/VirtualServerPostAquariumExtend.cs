/*
 * Extends one of the user's aquariums. The user's aquarium is looked up by the request index, and
 * its table row is found by its aquarium_idx. The extension is refused at maximum scale or when
 * the add price can't be paid. Otherwise the scale is extended, and the reply carries fresh
 * balances and all the user's aquariums.
 */
using System.Collections.Generic;

public class VirtualServerPostAquariumExtend : VirtualServerPost
{
    public override string post(string sendPacket)
    {
        CS_AquariumExtend cs = fromJson<CS_AquariumExtend>(sendPacket);
        
        
        
        // 1. 구매한 수족관 + 인덱스로 정보를 가져온다. (table Idx기준으로 가져온다)
        eServerError error;
        VirtualUserAquariumsDAO userAquariumsDAO = new VirtualUserAquariumsDAO();
        VirtualUserAquariumDB.Aquarium userAquariumDB = userAquariumsDAO.readUserAquariumByIdx(cs.uidx, cs.aquarium_idx);

        // An unknown index stops here with an error before any balances or tables are read.
        if (userAquariumDB == null)
        {
            return toError(eServerError.ERR_USER_AQUARIUM_NOT_EXIST);
        }

        // 2. 유저의 재화 정보를 가져온다.
        VirtualUserGameDAO userGameDAO = new VirtualUserGameDAO();
        VirtualUserGameDB userGameDB = userGameDAO.readUserGame(cs.uidx);

        // 3. 추가비용이 소비되는 정보를 가져온다.
        VirtualAquariumsDAO aquariumsDAO = new VirtualAquariumsDAO();
        TBAquarium tbAquarium = aquariumsDAO.readAquariumByIdx(cs.uidx, userAquariumDB.aquarium_idx, out error);
        if (isFail(error))
        {
            return toError(error);
        }
        
        // 4. 확장에 필요한 재화가 충분한지 확인한다.
        if(userAquariumDB.scale >= tbAquarium.MaxScale)
        {
            return toError(eServerError.ERR_CAN_NOT_EXTEND_AQUARIUM);
        }
        
        // The empty branches mean the add price can be paid. AddPriceType c compares cash and g
        // compares gold with AddPrice; every other failing case returns not enough gold.
        if (tbAquarium.AddPriceType == Global.goodsType.c.ToString() && userGameDB.cash >= tbAquarium.AddPrice)
        {
        }
        else if (tbAquarium.AddPriceType == Global.goodsType.g.ToString() && userGameDB.gold >= tbAquarium.AddPrice)
        {
        }
        else
        {
            if (tbAquarium.AddPriceType == Global.goodsType.c.ToString())
            {
                return toError(eServerError.ERR_NOT_ENOUGH_CASH);
            }else 
            {
                return toError(eServerError.ERR_NOT_ENOUGH_GOLD);
            }
        }
        
        // 5. 유저의 수족관을 확장한다.
        userAquariumsDAO.extendAquariumScale(cs.uidx, cs.aquarium_idx, tbAquarium);

        // 7 . 재화를 읽어온다.
        userGameDB = userGameDAO.readUserGame(cs.uidx);
        
        // 8. 사용중인 수족관 리스트를 가져온다.
        List<VirtualUserAquariumDB.Aquarium> aquariums = userAquariumsDAO.readUserAquariums(cs.uidx);
        
        SC_AquariumExtend sc = new SC_AquariumExtend();
        sc.cash = userGameDB.cash;
        sc.gold = userGameDB.gold;
        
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

        return toJson(sc);
    }
}
