/*
 * Clears the isLastFishing flag that a successful throw sets, saves the user game record and
 * returns an empty response.
 */
using UnityEngine;

using encoding = System.Text.Encoding;

public class VirtualServerPostFishingEnd : VirtualServerPost
{
    public VirtualServerPostFishingEnd()
    {
    }

    public override string post(string sendPacket)
    {
		VirtualUserGameDB gameDB = VirtualUserGameDB.get();
		gameDB.isLastFishing = 0;
		VirtualDB.update(gameDB);

        SC_FishingEnd result = new SC_FishingEnd();

        return toJson(result);
    }
}
