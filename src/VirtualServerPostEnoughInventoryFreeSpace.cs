/*
 * Checks whether the user's bag has room for a list of items. The list arrives as a JSON string
 * inside the request and is parsed a second time.
 */
using UnityEngine;

public class VirtualServerPostEnoughInventoryFreeSpace : VirtualServerPost
{
    public VirtualServerPostEnoughInventoryFreeSpace() { }

    public override string post(string sendPacket)
    {
        CS_EnoughInventoryFreeSpace cs = fromJson<CS_EnoughInventoryFreeSpace>(sendPacket);
        CS_EnoughInventoryFreeSpaceItems csItems = fromJson<CS_EnoughInventoryFreeSpaceItems>(cs.items);

        int itemCount = 0;

        bool isEnough = true;
        VirtualUserItemInventoriesDAO userItemInventoriesDAO = new VirtualUserItemInventoriesDAO();
        foreach(CS_EnoughInventoryFreeSpaceItems.Item item in csItems.items)
        {
            // itemCount is passed by ref to every call, so whatever one check writes into it
            // carries over to the checks of later items; the loop stops at the first item that
            // does not fit.
            if (userItemInventoriesDAO.isEnoughFreeSpace(cs.uidx, item.itemType, item.itemIdx, ref itemCount) == false)
            {
                isEnough = false;
                break;
            }
        }

        SC_EnoughInventoryFreeSpace sc = new SC_EnoughInventoryFreeSpace();
        if (isEnough == false)
        {
            // The code is set to ERR_NOT_ENOUGH_BAG_SIZE on shortage; otherwise the default reply code is
            // kept.
            sc.code = (int) eServerError.ERR_NOT_ENOUGH_BAG_SIZE;
        }

        return toJson(sc);
    }
}
