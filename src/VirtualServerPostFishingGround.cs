/*
 * Enters a fishing map. It checks that the map exists in the table and that the user may enter it,
 * then records the entry and returns the user's caught species count for that map plus the user's
 * auto and retry counts.
 */
using UnityEngine;

using encoding = System.Text.Encoding;

public class VirtualServerPostFishingGround : VirtualServerPost
{
    public VirtualServerPostFishingGround()
    {
    }

    public override string post(string sendPacket)
    {
		CS_FishingGround command = fromJson<CS_FishingGround>(sendPacket);

		TBMap map = SingletonMonoBehaviour<TableManager>.Instance.GetMap(command.map_idx);
		if (null == map)
		{
			return toError(eServerError.ERR_MAP_NOT_EXIST);
		}

		VirtualUserMapsDAO _VirtualUserMapsDAO = new VirtualUserMapsDAO();
		if (!_VirtualUserMapsDAO.checkUserCanEnterMap(command.uidx, command.map_idx))
		{
			return toError(eServerError.ERR_MAP_IS_NOT_OPEN);
		}


		VirtualLogUserCaughtFishesDAO _VirtualLogUserCaughtFishesDAO = new VirtualLogUserCaughtFishesDAO();
		// Both the species count and the game record are read before the entry is recorded. If
		// recording fails, the request errors and these values are discarded.
		int userCaughtFishCount = _VirtualLogUserCaughtFishesDAO.readCaughtFishSpeciesCountByMap(command.uidx, command.map_idx);


		VirtualUserGameDAO _VirtualUserGameDAO = new VirtualUserGameDAO();
		VirtualUserGameDB gameInfo = _VirtualUserGameDAO.readUserGame(command.uidx);


		// The map's event flag from the table is passed along when the entry is recorded.
		if (!_VirtualUserMapsDAO.createUserEnteredMap(command.uidx, command.map_idx, map.IsEventMap))
		{
			return toError(eServerError.ERR_CAN_NOT_ENTER_MAP);
		}



		SC_FishingGround result = new SC_FishingGround();
		result.caught_fish = userCaughtFishCount;
		result.auto_count = gameInfo.auto_count;
		result.retry_count = gameInfo.retry_count;

		result.map_idx = command.map_idx;


        return toJson(result);
    }
}
