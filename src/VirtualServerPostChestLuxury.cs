/*
 * Opens one luxury chest and picks the way it is paid for in a fixed order. A timed free open
 * comes first, then a luxury box key, then an ad-based free open; if none applies, the reply is a
 * not-enough-keys error. drawItem then makes a weighted pick from the user's luxury treasure rows
 * and has the treasure DAO record it, passing on whether the open was free.
 */
using UnityEngine;
using System.Collections.Generic;

public class VirtualServerPostChestLuxury : VirtualServerPost
{
    public VirtualServerPostChestLuxury() { }

    public override string post(string sendPacket)
    {
        CS_ChestLuxury cs = fromJson<CS_ChestLuxury>(sendPacket);

        VirtualLuckyBoxDB luckyBoxDB = VirtualLuckyBoxDB.get();
        // checkData is called on the loaded lucky box state before isFreeOpen and isAdsOpen query
        // it.
        luckyBoxDB.checkData();

        if (luckyBoxDB.isFreeOpen())
        {
            // The next free time is set here, and the ad count is used below, before drawItem
            // runs; a later error from drawItem does not undo either call.
            luckyBoxDB.setNextFreeOpenDate();
            return drawItem(cs.uidx, true, luckyBoxDB);
        }
        else if(existLuxuryBoxKey(cs.uidx))
        {
            return drawItem(cs.uidx, false, luckyBoxDB);
        }
        else if(luckyBoxDB.isAdsOpen())
        {
            luckyBoxDB.useAdsFreeCount();
            return drawItem(cs.uidx, true, luckyBoxDB);
        }

        return toError(eServerError.ERR_NOT_ENOUGH_LUXURY_BOX_KEY);       
    }

    /// <summary>
    /// Reports only whether a key row exists and does not look at its count; no key is removed in
    /// this class, and a key-paid open passes isFree as false.
    /// </summary>
    private bool existLuxuryBoxKey(int uidx)
    {
        VirtualUserItemInventoriesDAO userItemInventoriesDAO = new VirtualUserItemInventoriesDAO();
        VirtualInventoryItem luxury_box_key = userItemInventoriesDAO.readUserItemByItemIdxAndType(uidx, VirtualConfigGame.ITEM_TYPE.TICKET, VirtualConfigGame.TICKET_ITEM_IDX.LUXURY_BOX_KEY);

        if (luxury_box_key == null)
        {
            return false;
        }

        return true;
    }

    private string drawItem(int uidx, bool isFree, VirtualLuckyBoxDB luckyBoxDB)
    {
        VirtualTreasureChestsDAO userTreasuresDAO = new VirtualTreasureChestsDAO();
        List<TBTreasureChest> userTreasures = userTreasuresDAO.readTreasures(uidx, "l"); //luxury_box
        if (userTreasures.Count == 0)
        {
            return toError(eServerError.ERR_NOT_EXIST_TREASURE);
        }

        // Weighted as in the ten-draw chest: each row appears Ptg times in the pool before one
        // shuffle and one uniform pick.
        List<TBTreasureChest> treasures = new List<TBTreasureChest>();
        foreach (TBTreasureChest userTreasure in userTreasures)
        {
            for (int i = 0; i < userTreasure.Ptg; ++i)
            {
                treasures.Add(userTreasure);
            }
        }

        SA_NonMonoSingleton<VirtualServerUtil>.Instance.shuffle<TBTreasureChest>(treasures);
        int idx = UnityEngine.Random.Range(0, treasures.Count);
        TBTreasureChest pickedObject = treasures[idx];

        eServerError err;
        // isFree is passed to the DAO along with the pick, so it can tell free opens from key-paid
        // ones.
        userTreasuresDAO.resultLuxuryTreasureChest(uidx, pickedObject, isFree, out err);
        if (isFail(err))
        {
            return toError(err);
        }

        SC_ChestLuxury sc = new SC_ChestLuxury();
        sc.type = pickedObject.ItemType;
        sc.idx = pickedObject.ItemIdx;
        sc.count = pickedObject.ItemCount;
        sc.isGift = 1;
        sc.isFree = isFree;

        return toJson(sc);
    }
}
