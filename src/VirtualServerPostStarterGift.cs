using UnityEngine;

/// <summary>
/// Gives the starter gift once, into the gift box. Its cool time only decides whether the popup
/// asks for an ad first, so the gift is given inside it too.
/// </summary>
public class VirtualServerPostStarterGift : VirtualServerPost
{
    public VirtualServerPostStarterGift() { }

    public override string post(string sendPacket)
    {
        CS_GetStarterGift cs = fromJson<CS_GetStarterGift>(sendPacket);

        VirtualStarterGiftDB db = VirtualStarterGiftDB.get();
        if (db.isReceive)
        {
            return toError(eServerError.ERR_REWARD_ALREADY_PAID);
        }

        TBStarterGift tbStarterGift = TableManager.Instance.getStarterGift();
        new VirtualUserGiftBoxesDAO().sendItem(cs.uidx, "starter_gift", tbStarterGift.ItemType, tbStarterGift.ItemIdx, tbStarterGift.ItemCount);
        db.isReceive = true;
        VirtualDB.update(db);

        SC_GetStarterGift sc = new SC_GetStarterGift();
        sc.isGift = 1;

        return toJson(sc);
    }
}
