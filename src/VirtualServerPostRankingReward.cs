/*
 * Grants ranking rewards. cs.items holds a second JSON string that is parsed into item entries.
 * Each entry is added to the user game record, and the record is saved once after the loop.
 */
using UnityEngine;                          // JsonUtility 사용 시 이거

// 랭킹 보상
public class VirtualServerPostRankingReward : VirtualServerPost
{
    public override string post(string sendPacket)
    {
        CS_RankingReward cs = fromJson<CS_RankingReward>(sendPacket);

        CS_RankingRewardItems items = fromJson<CS_RankingRewardItems>(cs.items);

        VirtualUserGameDB userGame = VirtualUserGameDB.get();

        foreach (CS_RankingRewardItems.Item item in  items.items)
        {
            userGame.addItem(item.itemType, item.itemCount);
        }
        VirtualDB.update(userGame);
        

        SC_RankingReward sc = new SC_RankingReward();
        // The raw items string is echoed back unchanged, together with the new cash, gold and hook
        // values.
        sc.items = cs.items;
        sc.cash = userGame.cash;
        sc.gold = userGame.gold;
        sc.hook = userGame.hook;

        return toJson(sc);
    }
}
