/*
 * Extends the user's bag through the user game DAO and replies with the new size, or with whatever
 * error the DAO reported through its out parameter.
 */
using UnityEngine;

public class VirtualServerPostBagExtend : VirtualServerPost
{
    public VirtualServerPostBagExtend() { }

    public override string post(string sendPacket)
    {
        CS_BagExtend cs = fromJson<CS_BagExtend>(sendPacket);

        VirtualUserGameDAO userGameDAO = new VirtualUserGameDAO();

        eServerError err;
        int bag_size =  userGameDAO.extendBagSize(cs.uidx, out err);
        if (isFail(err))
        {
            return toError(err);
        }

        SC_BagExtend sc = new SC_BagExtend();
        sc.bag_size = bag_size;

        return toJson(sc);
    }

}
