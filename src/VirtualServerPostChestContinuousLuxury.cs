/*
 * Opens ten luxury chests in one request. It requires a luxury box key row with a count of at
 * least nine and builds a weighted pool from the user's luxury treasure rows. It then draws ten
 * results and has the treasure DAO apply them all before returning the list as a gift reply. Each
 * draw is independent, so the same treasure can come up more than once.
 */
using UnityEngine;
using System.Collections.Generic;

public class VirtualServerPostChestContinuousLuxury : VirtualServerPost
{
    public VirtualServerPostChestContinuousLuxury() { }

    public override string post(string sendPacket)
    {
        CS_ChestContinuousLuxury cs = fromJson<CS_ChestContinuousLuxury>(sendPacket);

        VirtualUserItemInventoriesDAO userItemInventoriesDAO = new VirtualUserItemInventoriesDAO();
        VirtualInventoryItem luxury_box_key = userItemInventoriesDAO.readUserItemByItemIdxAndType(cs.uidx, VirtualConfigGame.ITEM_TYPE.TICKET, VirtualConfigGame.TICKET_ITEM_IDX.LUXURY_BOX_KEY);
        // A null key row, meaning no keys at all, gets the same error as a count below nine.
        if (luxury_box_key == null ||
            luxury_box_key.item_count < 9)
        {
            return toError(eServerError.ERR_NOT_ENOUGH_LUXURY_BOX_KEY);
        }

        VirtualTreasureChestsDAO userTreasuresDAO = new VirtualTreasureChestsDAO();
        List<TBTreasureChest> userTreasures = userTreasuresDAO.readTreasures(cs.uidx, "l"); //luxury_box
        if (userTreasures.Count == 0)
        {
            return toError(eServerError.ERR_NOT_EXIST_TREASURE);
        }

        List<TBTreasureChest> treasures = new List<TBTreasureChest>();
        // Each treasure is added Ptg times, so its chance is its Ptg over the total: with Ptg 70
        // and 30 the first comes up 70% of the time, and a row with Ptg 0 or less never appears.
        foreach (TBTreasureChest userTreasure in userTreasures)
        {
            for (int i = 0; i < userTreasure.Ptg; ++i)
            {
                treasures.Add(userTreasure);
            }
        }

        List<SC_ChestContinuousLuxury.PickUpObject> pickUpObjects = new List<SC_ChestContinuousLuxury.PickUpObject>();
        for (int i = 0; i < 10; ++i)
        {
            // The pool is reshuffled before every draw, then a uniform index from 0 to Count-1 is
            // taken, since the int overload of Random.Range excludes its maximum.
            SA_NonMonoSingleton<VirtualServerUtil>.Instance.shuffle<TBTreasureChest>(treasures);
            int idx = UnityEngine.Random.Range(0, treasures.Count);

            SC_ChestContinuousLuxury.PickUpObject pickUpObject = new SC_ChestContinuousLuxury.PickUpObject();
            pickUpObject.item_type = treasures[idx].ItemType;
            pickUpObject.item_idx = treasures[idx].ItemIdx;
            pickUpObject.item_count = treasures[idx].ItemCount;

            pickUpObjects.Add(pickUpObject);
        }

        eServerError err;
        // All ten picks go to the DAO in one call; if it reports an error, the drawn items are not
        // returned.
        userTreasuresDAO.resultLuxuryTreasureChestArray(cs.uidx, pickUpObjects, out err);
        if (isFail(err))
        {
            return toError(err);
        }

        SC_ChestContinuousLuxury sc = new SC_ChestContinuousLuxury();
        sc.items = pickUpObjects;
        sc.isGift = 1;

        return toJson(sc);
    }
}
