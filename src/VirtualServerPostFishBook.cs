/*
 * Returns the fish book summary: caught species counts per map group and the fish book new-alert
 * data, after which the new alerts are cleared.
 */
using UnityEngine;

public class VirtualServerPostFishBook : VirtualServerPost
{
    public VirtualServerPostFishBook() { }

    public override string post(string sendPacket)
    {
        CS_FishBook cs = fromJson<CS_FishBook>(sendPacket);

        SC_FishBook sc = new SC_FishBook();

        VirtualLogUserCaughtFishesDAO logUserCaughtFishesDAO = new VirtualLogUserCaughtFishesDAO();
        sc.fish_count = logUserCaughtFishesDAO.readCaughtFishSpeciesCountPerMapGroup(cs.uidx);

        VirtualFishBooksDAO fishBooksDAO = new VirtualFishBooksDAO();
        sc.fish_book = fishBooksDAO.readFishBookNewAlert(cs.uidx);

        // The alerts are already in the reply before removeNewAlert is called.
        fishBooksDAO.removeNewAlert(cs.uidx);

        return toJson(sc);
    }
}
