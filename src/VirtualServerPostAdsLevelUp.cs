/// <summary>
/// Sends the level-up rewards listed for the user's stored level in the game level table to the
/// gift box, and always replies that a gift was sent.
/// </summary>
public class VirtualServerPostAdsLevelUp : VirtualServerPost
{
    public override string post(string sendPacket)
    {
        CS_AdsLevelUp cs = fromJson<CS_AdsLevelUp>(sendPacket);

        VirtualUserGameDB userGameDB = VirtualUserGameDB.get();
        VirtualUserGiftBoxesDAO userGiftBoxesDAO = new VirtualUserGiftBoxesDAO();

        TBGameLevel gameLevel = SingletonMonoBehaviour<TableManager>.Instance.GetGameLevel(userGameDB.level);
        userGiftBoxesDAO.sendLevelUpReward(cs.uidx, gameLevel.LevelUpRewardList);

        SC_AdsLevelUp sc = new SC_AdsLevelUp();
        sc.isGift = (int) Global.eAdsIsGiftCode.yes;

        return toJson(sc);
    }
}
