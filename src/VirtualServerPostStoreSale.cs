using UnityEngine;

/// <summary>
/// 특가상품정보획득
/// </summary>
public class VirtualServerPostStoreSale : VirtualServerPost
{
    public override string post(string sendPacket)
    {
        CS_StoreSale cs = fromJson<CS_StoreSale>(sendPacket);

        VirtualStoreSaleEventsDAO plugin1 = new VirtualStoreSaleEventsDAO();
        plugin1.readSalePoint(cs.uidx);

        SC_StoreSale sc = new SC_StoreSale();
        return toJson(sc);
    }
}
