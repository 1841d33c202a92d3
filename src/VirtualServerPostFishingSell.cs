/*
 * Sells the pending catch saved by the throw or auto handler. Fish of type "m" are rejected. The
 * map's monster boost event number is passed to the sale, and after the catch is deleted the fish
 * book is checked. The response carries the user's refreshed level, currency, VIP and count values
 * and whether a gift was granted.
 */
using System;
using UnityEngine;

using encoding = System.Text.Encoding;

public class VirtualServerPostFishingSell : VirtualServerPost
{
    public VirtualServerPostFishingSell()
    {
    }

    /// <summary>
    /// Sells the pending catch from the last cast. The catch is deleted once the sale succeeds, so
    /// a failed sale leaves it available to retry and a sold one cannot be sold again.
    /// </summary>
    public override string post(string sendPacket)
    {
		CS_FishingSell command = fromJson<CS_FishingSell>(sendPacket);

		eServerError err = eServerError.ERR_NONE;

		VirtualLogUserCaughtFishesDAO _VirtualLogUserCaughtFishesDAO = new VirtualLogUserCaughtFishesDAO();
		SC_FishingThrow.Fish caughtFish = _VirtualLogUserCaughtFishesDAO.readTempCaughtFish(command.uidx);
		if (null == caughtFish)
		{
			return toError(eServerError.ERR_FISH_NST_SET);
		}

		// 판매 불가
		if(caughtFish.fish_type.Equals("m"))
		{
			return toError(eServerError.ERR_CAN_NOT_SELL);
		}

		int monsterZoneEventNo;
		// Only the out event number is used here; the call's return value is ignored.
		Util.isMonsterMapBoostEvent(command.mapIdx, out monsterZoneEventNo);

		bool isGift;

		VirtualUserFishesDAO _VirtualUserFishesDAO = new VirtualUserFishesDAO();
		_VirtualUserFishesDAO.sellCaughtFish(command.uidx, caughtFish, command.ad_reward, monsterZoneEventNo, out isGift, out err);

		if(isFail(err))
		{
			return toError(err);
		}

		// Deletion happens before the fish book check. If that check then fails, the error is
		// returned, but the sale and the deletion have already taken place.
		_VirtualLogUserCaughtFishesDAO.deleteTempCaughtFish(command.uidx);

		VirtualFishBooksDAO _VirtualFishBooksDAO = new VirtualFishBooksDAO();
		_VirtualFishBooksDAO.checkCompleteFishBook(command.uidx, caughtFish, out err);

		if(isFail(err))
		{
			return toError(err);
		}

		VirtualUserGameDAO _VirtualUserGameDAO = new VirtualUserGameDAO();
		// The record is read after the sale so the returned exp, level and currency reflect it.
		VirtualUserGameDB gameInfo = _VirtualUserGameDAO.readUserGame(command.uidx);

		SC_FishingSell result = new SC_FishingSell();
		result.exp = gameInfo.exp;
		result.level = gameInfo.level;
		result.max_exp = gameInfo.max_exp;
		result.hook = gameInfo.hook;
		result.cash = gameInfo.cash;
		result.gold = gameInfo.gold;
		result.vip_level = gameInfo.vip_level;
		result.vip_exp = gameInfo.vip_exp;
		result.vip_max_exp = gameInfo.vip_max_exp;
		result.auto_count = gameInfo.auto_count;
		result.retry_count = gameInfo.retry_count;
		result.isGift = isGift ? 1 : 0;

        return toJson(result);
    }
}
