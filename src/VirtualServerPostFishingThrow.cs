/*
 * Handles a manual cast. It validates the casting grade letters from the request and maps them to
 * table percentages, then checks hooks and the required equipment. Enchant, bait, ground bait and
 * booster bonuses are summed into an Options object, which steers the rarity and grade rolls. The
 * chosen fish gets a random size and a comparison with the user's logged best, is saved as the
 * pending catch for the sell handler, and a successful cast marks the user record as last fishing
 * and increments its total count.
 */
using UnityEngine;


using System.Collections.Generic;

public class VirtualServerPostFishingThrow : VirtualServerPost
{
    public VirtualServerPostFishingThrow()
    {
    }

    public override string post(string sendPacket)
    {
        CS_FishingThrow command = fromJson<CS_FishingThrow>(sendPacket);

		// Every grade and rare key must be added before the bonus loops, because they add to
		// existing entries with += and a missing key throws.
		Options options = new Options();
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
		
		bool isMul = false;
		bool isTide = false;
		// Multiples of 10 are tested first, so 20 gives isTide only, 15 gives isMul only, and 0
		// gives neither.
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
		
		// These three letters are the only accepted fish_bait values; IndexOf returns -1 for
		// anything else, which fails the check below.
		List<string> tempType = new List<string>();
		tempType.Add("p");
		tempType.Add("g");
		tempType.Add("m");
		
		// csv에서 입질 확률값 가져옴.
		float castingRate = 0;
		// Both rates stay 0 unless one of the letters below matches, and a rate of 0 cancels every
		// bonus scaled by it.
		float groundBaitRate = 0;
		
		
		/// 찌 던지기 도움(캐스팅) 상태(perfect, good, miss) 입력.(루어, 미끼) 옵션 중복 불가.
		if (0 <= command.mul && 0 <= command.tide && 0 <= tempType.IndexOf(command.fish_bait))
		{
			if (command.fish_bait == "p")
			{
				// A stored casting_perfect of 150 becomes a 1.5f multiplier.
				castingRate = SingletonMonoBehaviour<TableManager>.Instance.GetGlobalInt("casting_perfect") / 100f;
			}
			else if (command.fish_bait == "g")
			{
				castingRate = SingletonMonoBehaviour<TableManager>.Instance.GetGlobalInt("casting_good") / 100f;
			}
			else if (command.fish_bait == "m")
			{
				castingRate = SingletonMonoBehaviour<TableManager>.Instance.GetGlobalInt("casting_miss") / 100f;
			}
			
			if (command.ground_bait == "p")
			{
				groundBaitRate = SingletonMonoBehaviour<TableManager>.Instance.GetGlobalInt("ground_bait_perfect") / 100f;
			}
			else if (command.ground_bait == "g")
			{
				groundBaitRate = SingletonMonoBehaviour<TableManager>.Instance.GetGlobalInt("ground_bait_good") / 100f;
			}
			else if (command.ground_bait  == "m")
			{
				groundBaitRate = SingletonMonoBehaviour<TableManager>.Instance.GetGlobalInt("ground_bait_miss") / 100f;
			}
		}
		else
		{
			return toError(eServerError.ERR_INVALID_GRADE_TYPE);
		}
		
		int mapIndex = (int) command.mapIdx;

		// 유저 게임 데이터의 훅 갯수를 불러온다.
		VirtualUserGameDAO _VirtualUserGameDAO = new VirtualUserGameDAO();
		VirtualUserGameDB gameInfo = _VirtualUserGameDAO.readUserGame(command.uidx);
		// A hook count of zero or less fails the cast before the inventory is touched.
		if (0 >= gameInfo.hook)
		{
			return toError(eServerError.ERR_NOT_ENOUGH_HOOK);
		}
			
		VirtualUserItemInventoriesDAO _VirtualUserItemInventoriesDAO = new VirtualUserItemInventoriesDAO();
		_VirtualUserItemInventoriesDAO.releaseCountZeroItem(command.uidx);


		VirtualUserToolInventoriesDAO _VirtualUserToolInventoriesDAO = new VirtualUserToolInventoriesDAO();
		List<VirtualInventoryItem> equippedToolItemList = _VirtualUserToolInventoriesDAO.readUserEquippedTools(command.uidx);

		// 유저의 장착 상태 갯수가 0개가 아닌 장비아이템만 추출
		List<VirtualInventoryItem> equippedToolItemListExceptZeroItemCount = new List<VirtualInventoryItem>();
		bool isGetItemTypeRod = false;
		bool isGetItemTypeReel = false;
		// Only items with a positive count are kept and can satisfy the rod and reel checks, so a
		// zero-count rod reports ERR_USER_ROD_NOT_ENOUGH.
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

		// Rod is checked before reel, so with both missing, the rod error is the one returned.
		if (false == isGetItemTypeRod)
		{
			return toError(eServerError.ERR_USER_ROD_NOT_ENOUGH);
		}

		if (false == isGetItemTypeReel)
		{
			return toError(eServerError.ERR_USER_REEL_NOT_ENOUGH);
		}


		List<VirtualInventoryItem> equippedItemList = _VirtualUserItemInventoriesDAO.readUserEquippedItems(command.uidx);
		List<VirtualInventoryItem> equippedItemListExceptZeroItemCount = new List<VirtualInventoryItem>();
		bool isGetItemTypeFishLine = false;
		bool isGetItemTypeFishBait = false;

		// Fishing line and fish bait are required. Ground bait and boosters with positive counts
		// pass into the bonus loop but are optional.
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
		// These error variables are shared with the bait, ground bait and booster lookups later;
		// each call overwrites the value before it is tested.
		eServerError errReelEnchant;

		VirtualRodEnchantsDAO _VirtualRodEnchantsDAO = new VirtualRodEnchantsDAO();
		eServerError errRodEnchant;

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

				// Blank defaults mean an empty option adds nothing. "s|10" with castingRate 1.5
				// adds 15 to the s weight; with fish_bait "m" and casting_miss 50, it adds 5.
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
					options.grade[grade[0]] += System.Convert.ToSingle(grade[1]) * castingRate;
				}

				if (!string.IsNullOrEmpty(rare[0]) && !string.IsNullOrEmpty(rare[1]))
				{
					options.rare[rare[0]] += System.Convert.ToSingle(rare[1]) * castingRate;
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
					options.grade[grade[0]] += System.Convert.ToSingle(grade[1]) * castingRate;
				}

				if (!string.IsNullOrEmpty(rare[0]) && !string.IsNullOrEmpty(rare[1]))
				{
					// The fish bait rare amount is parsed as an integer and added without any
					// rate, while its grade amount is scaled by castingRate.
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
					// Ground bait amounts are scaled by groundBaitRate, which depends on the
					// request's ground_bait letter rather than fish_bait.
					options.grade[grade[0]] += System.Convert.ToSingle(grade[1]) * groundBaitRate;
				}

				if (!string.IsNullOrEmpty(rare[0]) && !string.IsNullOrEmpty(rare[1]))
				{
					options.rare[rare[0]] += System.Convert.ToSingle(rare[1]) * groundBaitRate;
				}
			}
			else if (equippedItemListExceptZeroItemCount[i].item_type.Equals("boost"))
			{
				VirtualBoostersDAO.Booster booster = _VirtualBoostersDAO.readBoosterByIdx(command.uidx, equippedItemListExceptZeroItemCount[i].item_idx, out errRodEnchant);
				if (true == isFail(errRodEnchant))
				{
					return toError(errRodEnchant);
				}

				// Types outside 1 to 9 are skipped. A type in range that matches no case constant
				// is also ignored, because the switch has no default.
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

						case VirtualConfigGame.BOOSTER_TYPE.RARE_4_5_UP:
						// One booster of this type raises the rare 4 and rare 5 weights by the
						// same value.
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
		// Only one branch runs. The streak branches draw from a '|'-split global list instead of
		// the accumulated rare weights, so equipment rare bonuses count only in the plain roll.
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


		// A result of 0 means no rarity was found, and the cast fails before grade is rolled.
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
		// With no earlier log for this fish, it is marked new with best 0. Otherwise only a
		// strictly larger size sets new_record.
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




		_VirtualUserToolInventoriesDAO.useFishingTool(command.uidx);


		// The sell handler reads and deletes this pending catch.
		_VirtualLogUserCaughtFishesDAO.saveTempCaughtFish(command.uidx, caughtFish);



		// ========== 결과

		caughtFish.power_skill = options.power_skill;
		// Skill and damage totals from options go onto the response fish after it has been saved
		// as pending.
		caughtFish.fever_skill = options.fever_skill;
		caughtFish.rod_damage  = options.rod_damage;
		caughtFish.reel_damage = options.reel_damage;



		SC_FishingThrow.Equipped equipped = new SC_FishingThrow.Equipped();
		SC_FishingThrow.Best bestWrong = new SC_FishingThrow.Best();
		SC_FishingThrow.Best bestRight = new SC_FishingThrow.Best();






		// The user record is read again so the response and the update below start from the
		// current record.
		gameInfo = _VirtualUserGameDAO.readUserGame(command.uidx);
		equipped.cash = gameInfo.cash;
		equipped.gold = gameInfo.gold;
		equipped.hook = gameInfo.hook;
		equipped.auto_count = gameInfo.auto_count;
		equipped.retry_count = gameInfo.retry_count;


		// The unfiltered tool list is used here, so zero-count gear still reports its count, and a
		// later item of the same type overwrites an earlier one.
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

		// Consumable counts come from a separate read that excludes boosters; for duplicate types
		// the last item wins.
		List<VirtualInventoryItem> equippedItemListExceptBoosters = _VirtualUserItemInventoriesDAO.readUserEquippedItemsExceptBoosters(command.uidx);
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


		// Only a cast that reaches this point sets isLastFishing, which the end handler clears,
		// and increments totalFishingCount, which the count handler reports.
		gameInfo.isLastFishing = 1;
		gameInfo.totalFishingCount++;
		VirtualDB.update(gameInfo);

		SC_FishingThrow result = new SC_FishingThrow();
		result.equipped = equipped;
		result.fish = caughtFish;
		result.best.Add(bestRight);
		result.best.Add(bestWrong);

        return toJson(result);
    }

	/// <summary>
	/// Per-cast bonus accumulator, also used by the auto handler. The long fields hold flat sums
	/// from enchants and boosters. The grade and rare dictionaries map grade letters and rarity
	/// digits to float weights that are passed to the probability reads.
	/// </summary>
	public class Options
	{
		public long gold;
		public long exp;
		public long power_skill;
		public long fever_skill;
		public long rod_damage;
		public long reel_damage;

		/// <summary>
		/// Both dictionaries start empty; callers must add each key before adding bonuses to it.
		/// </summary>
		public Dictionary<string, float> grade = new Dictionary<string, float>();
		public Dictionary<string, float> rare = new Dictionary<string, float>();

		public Options()
		{

		}
	}
}
