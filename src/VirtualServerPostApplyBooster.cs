using System;
using UnityEngine;

/// <summary>
/// Starts a gold or exp booster by storing its expiry as DateTime ticks in the booster record and
/// returning that expiry.
/// </summary>
public class VirtualServerPostApplyBooster : VirtualServerPost
{
    public override string post(string sendPacket)
    {
        CS_ApplyBooster cs = fromJson<CS_ApplyBooster>(sendPacket);
        
        Global.eBooster type = (Global.eBooster) cs.boosterType;
        // Durations always come from booster table row 1, whatever the request holds.
        TBBooster tbBooster = SingletonMonoBehaviour<TableManager>.Instance.GetBooster(1);

        
        VirtualBoosterDB boosterDB = VirtualBoosterDB.get();
        long expireTick = 0;
        if (type == Global.eBooster.Gold)
        {
            expireTick = DateTime.Now.AddSeconds(tbBooster.GoldApplyTime).Ticks;
            boosterDB.expireGoldTick = expireTick;
        }
        else if (type == Global.eBooster.Exp)
        {
            expireTick = DateTime.Now.AddSeconds(tbBooster.ExpApplyTime).Ticks;
            boosterDB.expireExpTick = expireTick;
        }
        // Any other booster type leaves expireTick at 0, changes nothing and still saves the
        // record.
        VirtualDB.update(boosterDB);

        SC_ApplyBooster sc = new SC_ApplyBooster();
        sc.boosterType = cs.boosterType;
        sc.expireTick = expireTick;

        return toJson(sc);
    }
}
