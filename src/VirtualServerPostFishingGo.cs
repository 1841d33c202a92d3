/*
 * Builds the fishing lobby data. It reads the map the user's level allows entry to, the last
 * entered map, the unclaimed gift count and the fish book alert list, then returns them together.
 */
using System.Collections.Generic;
using UnityEngine;

using encoding = System.Text.Encoding;

public class VirtualServerPostFishingGo : VirtualServerPost
{
    public VirtualServerPostFishingGo()
    {
    }

    public override string post(string sendPacket)
    {
		CS_FishingGo command = fromJson<CS_FishingGo>(sendPacket);
		
		VirtualUserGameDAO _VirtualUserGameDAO = new VirtualUserGameDAO();
		VirtualUserGameDB gameInfo = _VirtualUserGameDAO.readUserGame(command.uidx);
		
		VirtualUserMapsDAO _VirtualUserMapsDAO = new VirtualUserMapsDAO();
		int canEnterMapIndex = _VirtualUserMapsDAO.readCanEnterMapByLevel(command.uidx, gameInfo.level);
		// Zero means no map is open at the user's level.
		if (0 == canEnterMapIndex)
		{
			return toError(eServerError.ERR_USER_LEVEL_NOT_ENOUGH_FOR_ENTER_MAP);
		}
		
		int lastEnteredMap = _VirtualUserMapsDAO.readUserEnteredMap(command.uidx);
		// With no entered map on record, the response falls back to map 1.
		if (0 == lastEnteredMap)
		{
			lastEnteredMap = 1;
		}
		
		VirtualUserGiftBoxesDAO _VirtualUserGiftBoxesDAO = new VirtualUserGiftBoxesDAO();
		int notReceivedGiftCount = _VirtualUserGiftBoxesDAO.readUserGiftsCount(command.uidx);// 최종 아이템 갯수
		
		VirtualFishBooksDAO _VirtualFishBooksDAO = new VirtualFishBooksDAO();
		// The fish book alert list is passed to the response unchanged, and message_count is
		// always sent as 0.
		List<int> fishBook = _VirtualFishBooksDAO.readFishBookNewAlert(command.uidx);




		SC_FishingGo result = new SC_FishingGo();
		result.canEnterMapIdx = canEnterMapIndex;
		result.enteredMapIdx = lastEnteredMap;
		result.gift_count = notReceivedGiftCount;
		result.message_count = 0;
		result.fishBook = fishBook;

        return toJson(result);
    }
}
