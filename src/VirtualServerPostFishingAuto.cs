/*
 * Handles an automatic fishing request against the local virtual server. It checks hooks and that
 * a rod, reel, fishing line and fish bait with positive counts are equipped. It then sums reel and
 * rod enchants, bait, ground bait and booster bonuses into one Options object, rolls a rarity and
 * a grade, picks a fish, randomizes its size and compares it with the user's logged best. The
 * catch is saved as the pending catch and returned with the user's current currency and equipment
 * counts.
 */
using UnityEngine;


public class VirtualServerPostFishingAuto : VirtualServerPost
{
    public VirtualServerPostFishingAuto()
    {
    }

    public override string post(string sendPacket)
    {
        CS_FishingAuto command = fromJson<CS_FishingAuto>(sendPacket);

		// Options is the accumulator type nested in the throw handler. Every grade and rare key is
		// seeded at zero here because the bonus loops below add to existing dictionary entries
		// with +=, and += on a key that was never added throws KeyNotFoundException.
		VirtualServerPostFishingThrow.Options options = new VirtualServerPostFishingThrow.Options();
		options.grade.Add("d", 0);
		options.grade.Add("c", 0);
		options.grade.Add("b", 0);
		options.grade.Add("a", 0);
		options.grade.Add("s", 0);
		options.grade.Add("ss", 0);
		options.grade.Add("sss", 0);
		options.rare.Add("1", 0);
		options.rare.Add("2", 0);
		options.rare.Add("3", 0);
		options.rare.Add("4", 0);
		options.rare.Add("5", 0);

		// Table values are percentages divided by 100, so a stored 120 becomes 1.2f. This auto
		// path always uses the perfect casting and perfect ground-bait entries; there is no good
		// or miss choice, unlike the throw handler, which picks the rate from the request.
		float castingPerfectRate = SingletonMonoBehaviour<TableManager>.Instance.GetGlobalInt("casting_perfect") / 100f;
		float groundBaitPerfectRate = SingletonMonoBehaviour<TableManager>.Instance.GetGlobalInt("ground_bait_perfect") / 100f;

		bool isMul = false;
		bool isTide = false;
		// The multiple-of-10 test runs first, so victory 20 sets only isTide, 15 sets only isMul,
		// 7 sets neither, and 0 skips both tests. The two flags can never both be true.
		if (command.victory != 0)
		{
			if (command.victory % 10 == 0)
			{
				isTide = true;
			}
			else if (command.victory % 5 == 0)
			{
				isMul = true;
			}
		}

		System.Collections.Generic.List<string> tempType = new System.Collections.Generic.List<string>();
		tempType.Add("p");
		tempType.Add("g");
		tempType.Add("m");

		int mapIndex = (int) command.mapIdx;

		VirtualUserItemInventoriesDAO _VirtualUserItemInventoriesDAO = new VirtualUserItemInventoriesDAO();
		_VirtualUserItemInventoriesDAO.readUserItemByItemIdxAndType(command.uidx, "ticket", 1L);

		// 유저 게임 데이터의 훅 갯수를 불러온다.
		VirtualUserGameDAO _VirtualUserGameDAO = new VirtualUserGameDAO();
		VirtualUserGameDB gameInfo = _VirtualUserGameDAO.readUserGame(command.uidx);
		// A hook count of zero or less ends the request before any inventory is released or read.
		if (0 >= gameInfo.hook)
		{
			return toError(eServerError.ERR_NOT_ENOUGH_HOOK);
		}
			
		_VirtualUserItemInventoriesDAO.releaseCountZeroItem(command.uidx);


		VirtualUserToolInventoriesDAO _VirtualUserToolInventoriesDAO = new VirtualUserToolInventoriesDAO();
		System.Collections.Generic.List<VirtualInventoryItem> equippedToolItemList = _VirtualUserToolInventoriesDAO.readUserEquippedTools(command.uidx);

		// 유저의 장착 상태 갯수가 0개가 아닌 장비아이템만 추출
		System.Collections.Generic.List<VirtualInventoryItem> equippedToolItemListExceptZeroItemCount = new System.Collections.Generic.List<VirtualInventoryItem>();
		bool isGetItemTypeRod = false;
		bool isGetItemTypeReel = false;
		// Only entries with a positive item_count go into the filtered list and can set the rod or
		// reel flag. An equipped rod whose count has dropped to 0 is therefore treated as missing.
		// The filtered list also drives the enchant loop below.
		foreach(VirtualInventoryItem item in equippedToolItemList)
		{
			if (0 < item.item_count)
			{
				equippedToolItemListExceptZeroItemCount.Add(item);

				if (item.item_type.Equals("rod"))
				{
					isGetItemTypeRod = true;
				}

				if (item.item_type.Equals("reel"))
				{
					isGetItemTypeReel = true;
				}
			}

		}

		// Rod is checked before reel, so if both are missing the client gets the rod error.
		if (false == isGetItemTypeRod)
		{
			return toError(eServerError.ERR_USER_ROD_NOT_ENOUGH);
		}

		if (false == isGetItemTypeReel)
		{
			return toError(eServerError.ERR_USER_REEL_NOT_ENOUGH);
		}


		System.Collections.Generic.List<VirtualInventoryItem> equippedItemList = _VirtualUserItemInventoriesDAO.readUserEquippedItems(command.uidx);
		System.Collections.Generic.List<VirtualInventoryItem> equippedItemListExceptZeroItemCount = new System.Collections.Generic.List<VirtualInventoryItem>();
		bool isGetItemTypeFishLine = false;
		bool isGetItemTypeFishBait = false;

		// Consumables are filtered the same way. Only fishing line and fish bait are required,
		// while ground bait and boosters with positive counts are carried into the bonus loop when
		// present.
		foreach(VirtualInventoryItem item in equippedItemList)
		{
			if (0 < item.item_count)
			{
				equippedItemListExceptZeroItemCount.Add(item);

				if (item.item_type.Equals("fish_line"))
				{
					isGetItemTypeFishLine = true;
				}

				if (item.item_type.Equals("fish_bait"))
				{
					isGetItemTypeFishBait = true;
				}
			}
		}

		if (false == isGetItemTypeFishLine)
		{
			return toError(eServerError.ERR_USER_FISH_LINE_NOT_ENOUGH);
		}

		if (false == isGetItemTypeFishBait)
		{
			return toError(eServerError.ERR_USER_FISH_BAIT_NOT_ENOUGH);
		}
			
		VirtualReelEnchantsDAO _VirtualReelEnchantsDAO = new VirtualReelEnchantsDAO();
		// These two error variables are reused later as the out targets for the bait, ground bait
		// and booster lookups. Each lookup overwrites the value before it is tested, so a stale
		// error from an earlier item is never checked.
		eServerError errReelEnchant;

		VirtualRodEnchantsDAO _VirtualRodEnchantsDAO = new VirtualRodEnchantsDAO();
		eServerError errRodEnchant;

		// A failed enchant lookup returns its error at once, and the partly filled options are
		// discarded. Tool entries other than reel and rod add nothing.
		for(int i = 0; i < equippedToolItemListExceptZeroItemCount.Count; i++)
		{
			if (equippedToolItemListExceptZeroItemCount[i].item_type.Equals("reel"))
			{
				VirtualReelEnchantsDAO.ReelEnchant reelEnchant = _VirtualReelEnchantsDAO.readReelEnchantByIdx(command.uidx, equippedToolItemListExceptZeroItemCount[i].item_idx, out errReelEnchant);
				if (true == isFail(errReelEnchant))
				{
					return toError(errReelEnchant);
				}

				options.gold += reelEnchant.option_gold;
				options.exp += reelEnchant.option_exp;
				options.fever_skill += reelEnchant.option_fever_skill;

			}
			else if (equippedToolItemListExceptZeroItemCount[i].item_type.Equals("rod"))
			{
				VirtualRodEnchantsDAO.RodEnchant rodEnchant = _VirtualRodEnchantsDAO.readRodEnchantByIdx(command.uidx, equippedToolItemListExceptZeroItemCount[i].item_idx, out errRodEnchant);
				if (true == isFail(errRodEnchant))
				{
					return toError(errRodEnchant);
				}

				options.power_skill += rodEnchant.option_power_skill;

				// The two-blank defaults mean an empty option field adds nothing. A field such as
				// "a|5" splits into key "a" and amount "5"; with casting_perfect at 120, the a
				// weight grows by 5 × 1.2 = 6.
				string[] grade = new string[] { "", "" };
				string[] rare = new string[] { "", "" };

				if (!string.IsNullOrEmpty(rodEnchant.option_grade))
				{
					grade = rodEnchant.option_grade.Split('|');
				}

				if (!string.IsNullOrEmpty(rodEnchant.option_rare))
				{
					rare = rodEnchant.option_rare.Split('|');
				}

				if (!string.IsNullOrEmpty(grade[0]) && !string.IsNullOrEmpty(grade[1]))
				{
					options.grade[grade[0]] += System.Convert.ToSingle(grade[1]) * castingPerfectRate;
				}

				if (!string.IsNullOrEmpty(rare[0]) && !string.IsNullOrEmpty(rare[1]))
				{
					options.rare[rare[0]] += System.Convert.ToSingle(rare[1]) * castingPerfectRate;
				}
			}
		}

		VirtualFishBaitsDAO _VirtualFishBaitsDAO = new VirtualFishBaitsDAO();
		VirtualGroundBaitsDAO _VirtualGroundBaitsDAO = new VirtualGroundBaitsDAO();
		VirtualBoostersDAO _VirtualBoostersDAO = new VirtualBoostersDAO();

		for(int i = 0; i < equippedItemListExceptZeroItemCount.Count; i++)
		{
			if (equippedItemListExceptZeroItemCount[i].item_type.Equals("fish_bait"))
			{
				VirtualFishBaitsDAO.FishBait fishBait = _VirtualFishBaitsDAO.readFishBaitByIdx(command.uidx, equippedItemListExceptZeroItemCount[i].item_idx, out errReelEnchant);
				if (true == isFail(errReelEnchant))
				{
					return toError(errReelEnchant);
				}

				string[] grade = new string[] { "", "" };
				string[] rare = new string[] { "", "" };

				if (!string.IsNullOrEmpty(fishBait.option_grade))
				{
					grade = fishBait.option_grade.Split('|');
				}

				if (!string.IsNullOrEmpty(fishBait.option_rare))
				{
					rare = fishBait.option_rare.Split('|');
				}

				if (!string.IsNullOrEmpty(grade[0]) && !string.IsNullOrEmpty(grade[1]))
				{
					options.grade[grade[0]] += System.Convert.ToSingle(grade[1]) * castingPerfectRate;
				}

				if (!string.IsNullOrEmpty(rare[0]) && !string.IsNullOrEmpty(rare[1]))
				{
					// For fish bait, the rare amount is parsed as an integer and added unscaled,
					// while its grade amount above is multiplied by the casting rate.
					options.rare[rare[0]] += System.Convert.ToInt32(rare[1]);
				}
			}
			else if (equippedItemListExceptZeroItemCount[i].item_type.Equals("ground_bait"))
			{
				VirtualGroundBaitsDAO.GroundBait fishGroundBait = _VirtualGroundBaitsDAO.readGroundBaitByIdx(command.uidx, equippedItemListExceptZeroItemCount[i].item_idx, out errRodEnchant);
				if (true == isFail(errRodEnchant))
				{
					return toError(errRodEnchant);
				}

				string[] grade = new string[] { "", "" };
				string[] rare = new string[] { "", "" };

				if (!string.IsNullOrEmpty(fishGroundBait.option_grade))
				{
					grade = fishGroundBait.option_grade.Split('|');
				}

				if (!string.IsNullOrEmpty(fishGroundBait.option_rare))
				{
					rare = fishGroundBait.option_rare.Split('|');
				}

				if (!string.IsNullOrEmpty(grade[0]) && !string.IsNullOrEmpty(grade[1]))
				{
					// Ground bait bonuses, both grade and rare, are scaled by the ground-bait rate
					// instead of the casting rate.
					options.grade[grade[0]] += System.Convert.ToSingle(grade[1]) * groundBaitPerfectRate;
				}

				if (!string.IsNullOrEmpty(rare[0]) && !string.IsNullOrEmpty(rare[1]))
				{
					options.rare[rare[0]] += System.Convert.ToSingle(rare[1]) * groundBaitPerfectRate;
				}
			}
			else if (equippedItemListExceptZeroItemCount[i].item_type.Equals("boost"))
			{
				VirtualBoostersDAO.Booster booster = _VirtualBoostersDAO.readBoosterByIdx(command.uidx, equippedItemListExceptZeroItemCount[i].item_idx, out errRodEnchant);
				if (true == isFail(errRodEnchant))
				{
					return toError(errRodEnchant);
				}

				// Booster types outside 1 to 9 are skipped. Inside that range, a type that matches
				// none of the case constants also changes nothing, because the switch has no
				// default.
				long boosterType = booster.type;	// 1-a, 2-s, 3-ss, 4-sss, 5-5성, 7-릴, 8-낚싯대, 9-전투력

				if (boosterType >= 1 && boosterType <= 9)
				{
					switch (boosterType)
					{
						case VirtualConfigGame.BOOSTER_TYPE.A_GRADE_UP:
						options.grade["a"] += booster.value;
						break;

						case VirtualConfigGame.BOOSTER_TYPE.S_GRADE_UP:
						options.grade["s"] += booster.value;
						break;

						case VirtualConfigGame.BOOSTER_TYPE.SS_GRADE_UP:
						options.grade["ss"] += booster.value;
						break;

						case VirtualConfigGame.BOOSTER_TYPE.SSS_GRADE_UP:
						options.grade["sss"] += booster.value;
						break;

						// A single booster of this type raises the rare 4 and rare 5 weights by
						// the same value.
						case VirtualConfigGame.BOOSTER_TYPE.RARE_4_5_UP:
						options.rare["4"] += booster.value;
						options.rare["5"] += booster.value;
						break;

						case VirtualConfigGame.BOOSTER_TYPE.ROD_DAMAGE_UP:
						options.rod_damage += booster.value;
						break;

						case VirtualConfigGame.BOOSTER_TYPE.REEL_DAMAGE_UP:
						options.reel_damage += booster.value;
						break;

						case VirtualConfigGame.BOOSTER_TYPE.POWER_DAMAGE_UP:
						options.power_skill += booster.value;
						break;
					}
				}
			}
			else
			{

			}
		}


		VirtualFishRareProbabilitiesDAO _VirtualFishRareProbabilitiesDAO = new VirtualFishRareProbabilitiesDAO();

		// 희귀확률
		int caughtFishRare = 0;
		// Exactly one of these three rolls runs. The streak branches pass a '|'-split global list
		// to readCaughtFishAppointedRare and ignore the accumulated rare weights, so equipment
		// rare bonuses only affect the plain branch.
		if (isMul == true) // 5회 캐치
		{
			caughtFishRare = _VirtualFishRareProbabilitiesDAO.readCaughtFishAppointedRare(command.uidx, mapIndex, SingletonMonoBehaviour<TableManager>.Instance.GetGlobalStr("consecutive_5_rare").Split('|'));
		}
		else if (isTide == true) // 10회 캐치
		{
			caughtFishRare = _VirtualFishRareProbabilitiesDAO.readCaughtFishAppointedRare(command.uidx, mapIndex, SingletonMonoBehaviour<TableManager>.Instance.GetGlobalStr("consecutive_10_rare").Split('|'));
		}
		else
		{
			caughtFishRare = _VirtualFishRareProbabilitiesDAO.readCaughtFishRare(command.uidx, mapIndex, options.rare);
		}


		// A result of 0 means no rarity came back for this map, and the request fails before a
		// grade is rolled.
		if (0 == caughtFishRare)
		{
			return toError(eServerError.ERR_FISH_NOT_EXIST);
		}


		VirtualFishGradeProbabilitiesDAO _VirtualFishGradeProbabilitiesDAO = new VirtualFishGradeProbabilitiesDAO();

		// 등급 확률
		int caughtFishGrade = _VirtualFishGradeProbabilitiesDAO.readCaughtFishGrade(command.uidx, command.mul, command.tide, options.grade);
		if (0 == caughtFishGrade)
		{
			return toError(eServerError.ERR_INVALID_DB_DATA);
		}


		VirtualFishGradeDAO _VirtualFishGradeDAO = new VirtualFishGradeDAO();

		// 잡은 물고기
		SC_FishingThrow.Fish caughtFish = _VirtualFishGradeDAO.readFishByGrade(command.uidx, caughtFishRare, caughtFishGrade);
		if(null == caughtFish)
		{
			return toError(eServerError.ERR_FISH_NOT_EXIST);
		}

		// 어종별 맵 인덱스
		caughtFish.map_idx = mapIndex;

		// 크기
		int size = UnityEngine.Random.Range((int)caughtFish.min_size * 100, (int)caughtFish.max_size * 100 + 1);
		caughtFish.size = size;

		VirtualLogUserCaughtFishesDAO _VirtualLogUserCaughtFishesDAO = new VirtualLogUserCaughtFishesDAO();
		VirtualLogUserCaughtFishDB.Fish.Info fishMaxSize = _VirtualLogUserCaughtFishesDAO.readMaxSizeFishLogByFishIdx(command.uidx, caughtFish.fish_idx);
		// A null log means this fish index was never caught, so the fish is flagged new with best
		// 0. Otherwise new_record is set only when the new size is strictly larger; an equal size
		// is not a record.
		if (null != fishMaxSize)
		{
			caughtFish.new_ = 0;

			if (fishMaxSize.size < caughtFish.size)
			{
				caughtFish.new_record = 1;
			}
			else
			{
				caughtFish.new_record = 0;
			}

			caughtFish.best = fishMaxSize.size;
		}
		else
		{
			caughtFish.new_ = 1;
			caughtFish.new_record = 0;
			caughtFish.best = 0;
		}




		// The pending catch saved next is the one the sell handler later reads and deletes.
		_VirtualUserToolInventoriesDAO.useFishingTool(command.uidx);


		_VirtualLogUserCaughtFishesDAO.saveTempCaughtFish(command.uidx, caughtFish);



		// ========== 결과

		caughtFish.power_skill = options.power_skill;
		// Skill and damage totals from the accumulated options are placed on the response fish
		// after the pending catch has been saved.
		caughtFish.fever_skill = options.fever_skill;
		caughtFish.rod_damage  = options.rod_damage;
		caughtFish.reel_damage = options.reel_damage;



		SC_FishingThrow.Equipped equipped = new SC_FishingThrow.Equipped();
		// Both Best entries stay empty; they are added to the result in the order right, then
		// wrong.
		SC_FishingThrow.Best bestWrong = new SC_FishingThrow.Best();
		SC_FishingThrow.Best bestRight = new SC_FishingThrow.Best();






		// The user record is read again so the returned cash, gold, hook and counts come from the
		// current record rather than the copy read at the start.
		gameInfo = _VirtualUserGameDAO.readUserGame(command.uidx);
		equipped.cash = gameInfo.cash;
		equipped.gold = gameInfo.gold;
		equipped.hook = gameInfo.hook;
		equipped.auto_count = gameInfo.auto_count;
		equipped.retry_count = gameInfo.retry_count;


		// Counts come from the unfiltered tool list read at the start, so a zero-count rod or reel
		// is still reported. If two items share a type, the later one overwrites the earlier
		// count.
		foreach(VirtualInventoryItem item in equippedToolItemList)
		{
			if (item.item_type.Equals("reel"))
			{
				equipped.reel = item.item_count;
			}

			if (item.item_type.Equals("rod"))
			{
				equipped.rod = item.item_count;
			}
		}

		// A separate read without boosters fills the consumable counts; as above, a later item of
		// the same type overwrites an earlier one.
		System.Collections.Generic.List<VirtualInventoryItem> equippedItemListExceptBoosters = _VirtualUserItemInventoriesDAO.readUserEquippedItemsExceptBoosters(command.uidx);
		foreach(VirtualInventoryItem item in equippedItemListExceptBoosters)
		{
			if (item.item_type.Equals("fish_line"))
			{
				equipped.fish_line = item.item_count;
			}

			if (item.item_type.Equals("fish_bait"))
			{
				equipped.fish_bait = item.item_count;
			}

			if (item.item_type.Equals("ground_bait"))
			{
				equipped.ground_bait = item.item_count;
			}
		}

		// Unlike the throw handler, this path writes no isLastFishing flag and no
		// totalFishingCount change before responding.
		SC_FishingAuto result = new SC_FishingAuto();
		result.equipped = equipped;
		result.fish = caughtFish;
		result.best.Add(bestRight);
		result.best.Add(bestWrong);

        return toJson(result);
    }
}
