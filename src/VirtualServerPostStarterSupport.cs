/*
 * Grants the starter support reward. The table's gold and cash amounts are cast to int and added
 * to the user game record, the record is saved once, and the new balances are returned.
 */
using UnityEngine;                          // JsonUtility 사용 시 이거

// 스타터 팩
public class VirtualServerPostStarterSupport : VirtualServerPost
{
    public override string post(string sendPacket)
    {
        TBStarterSupport data = TableManager.Instance.getStarterSupport();

        VirtualUserGameDB game = VirtualUserGameDB.get();
        game.addItem("g", (int)data.Gold);
        game.addItem("c", (int)data.Cash);

        VirtualDB.update(game);

        SC_StarterSupport sc = new SC_StarterSupport();

        sc.gold = game.gold;
        sc.cash = game.cash;

        return toJson(sc);
    }
}
