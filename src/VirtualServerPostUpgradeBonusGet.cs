/*
 * Pays the one-time upgrade bonus in gold and records it with the isRecvUpgradeBonus flag on the
 * game db. A second call returns ERR_REWARD_ALREADY_PAID.
 */
using UnityEngine;

/// <summary>
/// Gives the upgrade bonus once: upgrade_bonus_gold, twice that when taken by an ad.
/// </summary>
public class VirtualServerPostUpgradeBonusGet : VirtualServerPost
{
    public VirtualServerPostUpgradeBonusGet() { }

    public override string post(string sendPacket)
    {
        CS_UpgradeBonusGet cs = fromJson<CS_UpgradeBonusGet>(sendPacket);

        VirtualUserGameDB game = new VirtualUserGameDAO().readUserGame(cs.uidx);
        if (game.isRecvUpgradeBonus)
        {
            return toError(eServerError.ERR_REWARD_ALREADY_PAID);
        }

        int rewardGold = TableManager.Instance.GetGlobalInt("upgrade_bonus_gold");
        // Example: upgrade_bonus_gold 500 pays 1000 when taken through an ad.
        if (cs.isAds)
        {
            rewardGold *= 2;
        }
        game.addItem("g", rewardGold);
        // The flag is set and saved together with the gold.
        game.isRecvUpgradeBonus = true;
        VirtualDB.update(game);

        SC_UpgradeBonusGet sc = new SC_UpgradeBonusGet();
        sc.gold = game.gold;
        sc.rewardGold = rewardGold;

        return toJson(sc);
    }
}
