/*
 * Answers the special-sale request by calling readSalePoint for the user and returning an empty
 * SC_StoreSale.
 */
using UnityEngine;

/// <summary>
/// 특가상품정보획득
/// </summary>
public class VirtualServerPostStoreSale : VirtualServerPost
{
    public override string post(string sendPacket)
    {
        CS_StoreSale cs = fromJson<CS_StoreSale>(sendPacket);

        VirtualStoreSaleEventsDAO pluginStoreSale = new VirtualStoreSaleEventsDAO();
        pluginStoreSale.readSalePoint(cs.uidx);

        SC_StoreSale sc = new SC_StoreSale();
        return toJson(sc);
    }
}
