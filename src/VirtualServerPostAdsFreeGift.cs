/// <summary>
/// Grants the free-gift ad reward with no cooldown check. The reply holds the reward type and
/// amount plus the user's balances, read after the grant.
/// </summary>
public class VirtualServerPostAdsFreeGift : VirtualServerPost
{
    public override string post(string sendPacket)
    {
        CS_AdsFreeGift cs = fromJson<CS_AdsFreeGift>(sendPacket);

        VirtualUserGameDAO userGameDAO = new VirtualUserGameDAO();

        // 3. 보상을 지급한다.
        string rewardType;
        long rewardCount;
        eServerError error;
        userGameDAO.receiveAdsFreeGift(cs.uidx, out rewardCount, out rewardType, out error);
        // On failure nothing is read back; the reply carries only the error code.
        if (isFail(error))
        {
            return toError(error);
        }
        
        // 4. 응답패킷을 만든다.
        VirtualUserGameDB userGameDB = userGameDAO.readUserGame(cs.uidx);
        SC_AdsFreeGift sc = new SC_AdsFreeGift();
        sc.reward_count = rewardCount;
        sc.cash = userGameDB.cash;
        sc.gold = userGameDB.gold;
        sc.hook = userGameDB.hook;
        sc.reward_type = rewardType;

        return toJson(sc);
    }
}
