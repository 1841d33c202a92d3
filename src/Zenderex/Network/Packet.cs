/*
 * Builds the request body for each server call the game client makes and passes it to the
 * GameServer singleton. Every static method creates a new string-keyed dictionary, adds fixed key
 * strings holding its arguments, and then calls GameServer.Request with a path string, that
 * dictionary, a callback GameObject and a callback delegate. The login call is the exception: it
 * goes through GameServer.Login and carries a device id instead of the uidx and admit_code pair.
 * Every method except Login, UserUseCur and UserUsePrev puts uidx and admit_code first. No state
 * is kept between calls, and this class never reads a reply or invokes the callback itself.
 */
#region

using System.Collections.Generic;
using UnityEngine;

#endregion

namespace Zenderex.Network {
    /// <summary>
    /// Has only static methods and no fields, so calls are independent and never share a
    /// dictionary. The key strings and path strings are the only contract visible here. Renaming a
    /// key or editing a path changes what Request receives, even when the method still compiles.
    /// The callback GameObject and delegate are always passed through untouched as the last two
    /// Request arguments.
    /// </summary>
    public class Packet {
        // 로그인
        public static void Login(string deviceId, string platform, string platform_id, string pf_name, string pf_img, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Unlike every other method, this body holds no uidx or admit_code. It always starts
            // with three entries: "id" from deviceId, "device" fixed to "a" and "token" fixed to
            // "off". Dictionary.Add throws ArgumentException on a repeated key, and each key here
            // is added once.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("id", deviceId);
            dic.Add("device", "a");
            dic.Add("token", "off");

            // The test is an exact, case-sensitive string comparison. With platform "n" the
            // dictionary stays at three entries. Any other value, including "N" or null, adds the
            // four platform keys for seven entries, and those entries may hold null values. For
            // example, platform "x" with a null pf_img still adds "pf_img" holding null.
            if (platform != "n") {
                dic.Add("platform", platform);
                dic.Add("platform_id", platform_id);
                dic.Add("pf_name", pf_name);
                dic.Add("pf_img", pf_img);
            }

            // Routed to GameServer.Login rather than Request, with the same argument order of
            // path, body, callback object and delegate.
            SingletonMonoBehaviour<GameServer>.Instance.Login("/login", dic, callbackGameObject, callBack);
        }

        // 로비 입장 시 정보 가져오기
        public static void Lobby(long uidx, string admitCode, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // The uidx is boxed as a long, and admitCode is stored as given, including null or
            // empty, since dictionary values may be null. The same two entries start the bodies of
            // all later methods except UserUseCur and UserUsePrev.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/lobby", dic, callbackGameObject, callBack);
        }

        // 현재 낚시터 변경
        public static void UserUseCur(string deviceId, string platform, string platform_id, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Identifies the user the way Login does, by device id and platform pair, but with no
            // uidx or admit_code. All three keys are always added here, with no check against "n".
            // A platform of "n" is therefore still sent under "platform".
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("id", deviceId);
            dic.Add("platform", platform);
            dic.Add("platform_id", platform_id);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/user/use/cur", dic, callbackGameObject, callBack);
        }

        // 이전 낚시터 변경
        public static void UserUsePrev(string deviceId, string platform, string platform_id, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Builds the same three keys, in the same order, as UserUseCur. Only the path differs
            // ("/user/use/prev" against "/user/use/cur"), so a key change to one should be matched
            // in the other.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("id", deviceId);
            dic.Add("platform", platform);
            dic.Add("platform_id", platform_id);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/user/use/prev", dic, callbackGameObject, callBack);
        }

        // 낚시터 입장
        public static void FishingGo(long uidx, string admitCode, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Sends only the session pair and takes no map index. FishingGround is the call that
            // carries a map.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/fishing/go", dic, callbackGameObject, callBack);
        }

        // 낚시터 필드 입장
        public static void FishingGround(long uidx, string admitCode, long mapIdx, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // The map goes under the snake-case key "map_idx", which FishBookMap also uses. The
            // fishing throw, auto and sell calls and the event map calls spell it "mapIdx"
            // instead.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);
            dic.Add("map_idx", mapIdx);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/fishing/ground", dic, callbackGameObject, callBack);
        }

        // 낚시 시작
        public static void FishingThrow(long uidx, string admitCode, long mapIdx, long mul, long tide, string fishBait, string groundBait, long victory, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Builds eight entries. The mul, tide and victory values are longs added as passed,
            // with no range check, so zero or negative values reach Request unchanged. The
            // fishBait and groundBait strings may be null or empty and are stored as they are.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);
            // The map is sent as "mapIdx" here, unlike "map_idx" in FishingGround.
            dic.Add("mapIdx", mapIdx);
            dic.Add("mul", mul);
            dic.Add("tide", tide);
            dic.Add("fish_bait", fishBait);
            dic.Add("ground_bait", groundBait);
            dic.Add("victory", victory);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/fishing/throw", dic, callbackGameObject, callBack);
        }

        // 낚시 현재 상태 가져오기
        public static void FishingCount(long uidx, string admitCode, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Only the session pair is sent. Nothing tells the request which throw or map is
            // meant, so that context has to come from outside this body.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/fishing/count", dic, callbackGameObject, callBack);
        }

        // 낚시 자동 낚시
        public static void FishingAuto(long uidx, string admitCode, long mapIdx, long mul, long tide, string fishBait, string groundBait, long victory, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Builds exactly the same eight keys as FishingThrow, in the same order and with the
            // same camel-case "mapIdx". The only difference is the "/fishing/auto" path, so the
            // two methods are interchangeable apart from the endpoint.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);
            dic.Add("mapIdx", mapIdx);
            dic.Add("mul", mul);
            dic.Add("tide", tide);
            dic.Add("fish_bait", fishBait);
            dic.Add("ground_bait", groundBait);
            dic.Add("victory", victory);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/fishing/auto", dic, callbackGameObject, callBack);
        }

        // 낚시 릴질 실패시 다시 릴질하기
        public static void FishingRetry(long uidx, string admitCode, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Carries no bait, map or multiplier. The retry body is just the session pair,
            // whatever the earlier throw sent.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/fishing/retry", dic, callbackGameObject, callBack);
        }

        // 낚시 던지기 실패시 다시 던지기
        public static void FishingThrowRetry(long uidx, string admitCode, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Identical body to FishingRetry. The paths "/fishing/throw/retry" and
            // "/fishing/retry" are the only thing telling the two retries apart, and they are easy
            // to swap by mistake.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/fishing/throw/retry", dic, callbackGameObject, callBack);
        }

        // 낚시 보관함 정보 가져오기
        public static void FishingWaterTank(long uidx, string admitCode, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // The path is written "/fishing/waterTank" with an upper-case T. ContestWaterTank uses
            // "/contest/watertank" in lower case, and both strings go to Request exactly as
            // written.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/fishing/waterTank", dic, callbackGameObject, callBack);
        }

        // 낚시 전부 판매
        public static void FishingSell(long uidx, string admitCode, bool isAdReward, long mapIdx, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // The bool is turned into an int before it is stored: true becomes 1 and false becomes
            // 0. AdsRoulette, TodayGiftReward and UpgradeBonusGet instead store their bool flag as
            // a bool. A caller reading a built body will find an int here but a bool there.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);
            dic.Add("ad_reward", isAdReward ? 1 : 0);
            // Uses the camel-case "mapIdx" key, matching FishingThrow and FishingAuto rather than
            // FishingGround's "map_idx".
            dic.Add("mapIdx", mapIdx);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/fishing/sell", dic, callbackGameObject, callBack);
        }

        // 선물함
        public static void Gifts(long uidx, string admitCode, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Lists the gift box with only the session pair; GiftReceive and GiftReceiveAll act on
            // its contents.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/gifts", dic, callbackGameObject, callBack);
        }

        // 선물 리시브
        public static void GiftReceive(long uidx, string admitCode, long giftIdx, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Claims one gift, whose index goes under "gift_idx". GiftReceiveAll sends no index at
            // all.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);
            dic.Add("gift_idx", giftIdx);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/gift/receive", dic, callbackGameObject, callBack);
        }

        // 선물 모두
        public static void GiftReceiveAll(long uidx, string admitCode, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Same body as Gifts. Only the "/gift/receive/all" path makes it claim rather than
            // list.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/gift/receive/all", dic, callbackGameObject, callBack);
        }

        // 가방
        public static void ItemBag(long uidx, string admitCode, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Note that the path is "/bag", not "/item/bag", though the method is named ItemBag.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/bag", dic, callbackGameObject, callBack);
        }

        // 가방 확장
        public static void BagExtend(long uidx, string admitCode, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // No size or count is sent, so how far the bag grows is not set by this body.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/bag/extend", dic, callbackGameObject, callBack);
        }

        // 강화
        public static void ItemEnchant(long uidx, string admitCode, string type, long itemIdx, string itemType, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // The type string goes under "type" and the item under "item_idx". This routes to
            // "/tool/enchant", in the same "/tool" group as ToolRepair and ToolEnchantTicket.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);
            dic.Add("type", type);
            dic.Add("item_idx", itemIdx);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/tool/enchant", dic, callbackGameObject, callBack);
        }

        // 진화
        public static void ItemEvolution(long uidx, string admitCode, long itemIdx, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Only one item index is sent, under the shared "item_idx" key. There is no type or
            // material list here.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);
            dic.Add("item_idx", itemIdx);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/tool/evolution", dic, callbackGameObject, callBack);
        }

        // 장착
        public static void ItemEquip(long uidx, string admitCode, long userItemIdx, string itemType, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // The userItemIdx argument is stored under "item_idx", the same key ItemEnchant and
            // ItemSell use for their item argument. item_type travels with it as a string.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);
            dic.Add("item_idx", userItemIdx);
            dic.Add("item_type", itemType);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/item/equip", dic, callbackGameObject, callBack);
        }

        // 재료 반환
        public static void Materials(long uidx, string admitCode, long userItemIdx, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Returns materials for one item, selected by "item_idx". MaterialsAll sends no item
            // index.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);
            dic.Add("item_idx", userItemIdx);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/materials", dic, callbackGameObject, callBack);
        }

        // 재료 반환 (전부)
        public static void MaterialsAll(long uidx, string admitCode, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Same body as the session-only calls. Only the "/materials/all" path widens the
            // request to all items.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/materials/all", dic, callbackGameObject, callBack);
        }

        // 판매
        public static void ItemSell(long uidx, string admitCode, long itemIdx, string itemType, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // The pair of "item_idx" and "item_type" is the same one used by ToolRepair, ItemBuy
            // and ItemBuyInfo, and all four add them in the same order.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);
            dic.Add("item_idx", itemIdx);
            dic.Add("item_type", itemType);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/item/sell", dic, callbackGameObject, callBack);
        }

        // 도구 수리
        public static void ToolRepair(long uidx, string admitCode, long itemIdx, string itemType, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Builds a body identical to ItemSell's, so the "/tool/repair" path is the only thing
            // that makes this a repair.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);
            dic.Add("item_idx", itemIdx);
            dic.Add("item_type", itemType);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/tool/repair", dic, callbackGameObject, callBack);
        }

        // 부스터 장착
        public static void ItemEquipBooster(long uidx, string admitCode, long userBoosterIdx, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // The booster index goes under "booster_idx", not "item_idx". It is distinct from
            // ApplyBooster, which sends a booster type as an int.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);
            dic.Add("booster_idx", userBoosterIdx);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/item/equip/booster", dic, callbackGameObject, callBack);
        }

        // 부스터 장착 해제
        public static void ItemReleaseBooster(long uidx, string admitCode, long userBoosterIdx, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Identical body to ItemEquipBooster, with only the path changed to
            // "/item/release/booster".
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);
            dic.Add("booster_idx", userBoosterIdx);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/item/release/booster", dic, callbackGameObject, callBack);
        }

        // 낚시도구 사용 => 연륜
        public static void ItemUseExp(long uidx, string admitCode, long userItemIdx, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Sends one item under "item_idx" to "/item/use/exp". ItemUseMaterial builds the same
            // body for "/item/use/material".
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);
            dic.Add("item_idx", userItemIdx);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/item/use/exp", dic, callbackGameObject, callBack);
        }

        // 상점
        public static void Shop(long uidx, string admitCode, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Fetches the shop with the session pair only; ShopBuy and ShopHook act on it.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/shop", dic, callbackGameObject, callBack);
        }

        // 상점 구매
        public static void ShopBuy(long uidx, string admitCode, long shopItemIdx, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // The item goes under "shop_item_idx", the same key VipShopBuy uses. The two differ
            // only in path.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);
            dic.Add("shop_item_idx", shopItemIdx);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/shop/buy", dic, callbackGameObject, callBack);
        }

        // 상점 낚시바늘 구매
        public static void ShopHook(long uidx, string admitCode, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // No quantity is sent, so this body cannot ask for more than one purchase's worth.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/shop/hook", dic, callbackGameObject, callBack);
        }

        // 어장 도감 정보 가져오기
        public static void FishBook(long uidx, string admitCode, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Session pair only; FishBookMap narrows the same area to one map.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/fishBook", dic, callbackGameObject, callBack);
        }

        // 낚시터 정보 가져오기
        public static void FishBookMap(long uidx, string admitCode, long mapIdx, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Uses snake-case "map_idx" like FishingGround, not the camel-case "mapIdx" of the
            // fishing throw calls.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);
            dic.Add("map_idx", mapIdx);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/fishBook/map", dic, callbackGameObject, callBack);
        }

        // 도감 보상
        public static void FishBookReward(long uidx, string admitCode, long fishBookIdx, long rewardGrade, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // rewardGrade is stored under the short key "grade", and the book entry under
            // "fish_book_idx". No check is made that the grade is in any range.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);
            dic.Add("fish_book_idx", fishBookIdx);
            dic.Add("grade", rewardGrade);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/fishBook/reward", dic, callbackGameObject, callBack);
        }

        // 보물상자 입장 시
        public static void ChestEnter(long uidx, string admitCode, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Session pair only, sent to "/chest/enter". Every chest call below builds the same
            // two-entry body.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/chest/enter", dic, callbackGameObject, callBack);
        }

        // 보물상자 일반 지급
        public static void ChestNormal(long uidx, string admitCode, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // ChestNormal, ChestLuxury and both continuous variants build identical bodies. Only
            // their four paths choose the kind of chest.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/chest/normal", dic, callbackGameObject, callBack);
        }

        // 보물상자 고급 지급
        public static void ChestLuxury(long uidx, string admitCode, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Same two entries as ChestNormal, with the "/chest/luxury" path.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/chest/luxury", dic, callbackGameObject, callBack);
        }

        // 연속 보물상자 일반 지급
        public static void ChestContinuousNormal(long uidx, string admitCode, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Same body again, with the path "/chest/continuous/normal".
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/chest/continuous/normal", dic, callbackGameObject, callBack);
        }

        // 연속 보물상자 고급 지급
        public static void ChestContinuousLuxury(long uidx, string admitCode, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Same body again, with the path "/chest/continuous/luxury".
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/chest/continuous/luxury", dic, callbackGameObject, callBack);
        }

        // 대회 입장
        public static void ContestGo(long uidx, string admitCode, long contestIdx, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Takes a single contest under "contest_idx". ContestCheck, ContestRank and
            // ContestEnter take a group under "contest_group_idx" instead.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);
            dic.Add("contest_idx", contestIdx);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/contest/go", dic, callbackGameObject, callBack);
        }

        // 대회 정보 확인
        public static void ContestCheck(long uidx, string admitCode, long contestGroupIdx, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Sends the group index under "contest_group_idx", the same body as ContestRank and
            // ContestEnter.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);
            dic.Add("contest_group_idx", contestGroupIdx);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/contest/check", dic, callbackGameObject, callBack);
        }

        // 대회 랭킹 정보 확인
        public static void ContestRank(long uidx, string admitCode, long contestGroupIdx, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Identical body to ContestCheck, sent to "/contest/rank".
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);
            dic.Add("contest_group_idx", contestGroupIdx);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/contest/rank", dic, callbackGameObject, callBack);
        }

        // 대회 입장
        public static void ContestEnter(long uidx, string admitCode, long contestGroupIdx, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Shares its Korean heading with ContestGo, but the code differs. This one sends
            // "contest_group_idx" to "/contest/enter", while ContestGo sends "contest_idx" to
            // "/contest/go".
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);
            dic.Add("contest_group_idx", contestGroupIdx);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/contest/enter", dic, callbackGameObject, callBack);
        }

        // 대회 낚시 시작하기
        public static void ContestThrow(long uidx, string admitCode, string fishBait, string groundBait, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Sends only the two bait strings. Unlike FishingThrow, there is no map, mul, tide or
            // victory entry.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);
            dic.Add("fish_bait", fishBait);
            dic.Add("ground_bait", groundBait);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/contest/throw", dic, callbackGameObject, callBack);
        }

        // 대회 자동 낚시
        public static void ContestAuto(long uidx, string admitCode, string fishBait, string groundBait, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Builds the same four keys as ContestThrow, in the same order, to "/contest/auto".
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);
            dic.Add("fish_bait", fishBait);
            dic.Add("ground_bait", groundBait);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/contest/auto", dic, callbackGameObject, callBack);
        }

        // 대회 릴질 실패시 다시 릴질하기
        public static void ContestRetry(long uidx, string admitCode, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Session pair only, matching FishingRetry's body on the contest path.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/contest/retry", dic, callbackGameObject, callBack);
        }

        // 대회 던지기 실패시 다시 던지기
        public static void ContestThrowRetry(long uidx, string admitCode, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Session pair only. The "/contest/throw/retry" path is what separates it from
            // ContestRetry.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/contest/throw/retry", dic, callbackGameObject, callBack);
        }

        // 낚시 대회 물고기 판매 (참여 종료)
        public static void ContestSell(long uidx, string admitCode, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Unlike FishingSell, there is no ad flag or map key, just the session pair.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/contest/sell", dic, callbackGameObject, callBack);
        }

        // 대회 보관함 정보 가져오기
        public static void ContestWaterTank(long uidx, string admitCode, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // The path is all lower case, "/contest/watertank", while FishingWaterTank uses camel
            // case.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/contest/watertank", dic, callbackGameObject, callBack);
        }

        // 어항 정보
        public static void Aquariums(long uidx, string admitCode, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Session pair only; the aquarium calls below each add an "aquarium_idx".
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/aquariums", dic, callbackGameObject, callBack);
        }

        // 어항 구입
        public static void AquariumBuy(long uidx, string admitCode, long aquariumIdx, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Sends one aquarium under "aquarium_idx". AquariumExtend, AquariumChangeMain,
            // WaterTankFishes and WaterTankFishSellMax use the same key.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);
            dic.Add("aquarium_idx", aquariumIdx);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/aquarium/buy", dic, callbackGameObject, callBack);
        }

        // 어항 확장
        public static void AquariumExtend(long uidx, string admitCode, long aquariumIdx, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Same body as AquariumBuy, sent to "/aquarium/extend". No size is sent.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);
            dic.Add("aquarium_idx", aquariumIdx);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/aquarium/extend", dic, callbackGameObject, callBack);
        }

        // 메인 보관함 변경
        public static void AquariumChangeMain(long uidx, string admitCode, long aquariumIdx, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Same body as AquariumBuy. The chosen aquarium index is the only argument.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);
            dic.Add("aquarium_idx", aquariumIdx);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/aquarium/change/main", dic, callbackGameObject, callBack);
        }

        // 어항 내 물고기들
        public static void WaterTankFishes(long uidx, string admitCode, long aquariumIdx, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // The path is the short "/fishes", with the aquarium chosen by "aquarium_idx".
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);
            dic.Add("aquarium_idx", aquariumIdx);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/fishes", dic, callbackGameObject, callBack);
        }

        // 물고기 판매
        public static void WaterTankFishSell(long uidx, string admitCode, long userFishIdx, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // userFishIdx is stored under "fish_idx". The user's fish index and the weekly calls'
            // fish index share this key name.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);
            dic.Add("fish_idx", userFishIdx);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/fish/sell", dic, callbackGameObject, callBack);
        }

        // 대운 띄우기
        public static void WaterTankItemGrowup(long uidx, string admitCode, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Routes to "/item/growup" under the "/item" group, though the method name starts with
            // WaterTank. No fish or item is named.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/item/growup", dic, callbackGameObject, callBack);
        }

        // 대운 사용하기
        public static void WaterTankItemUseGrowup(long uidx, string admitCode, long itemIdx, long userFishIdx, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Sends both "item_idx" and "fish_idx", in that order, to "/item/use/growup".
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);
            dic.Add("item_idx", itemIdx);
            dic.Add("fish_idx", userFishIdx);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/item/use/growup", dic, callbackGameObject, callBack);
        }

        // 어항 물고기 최대 판매
        public static void WaterTankFishSellMax(long uidx, string admitCode, long aquariumIdx, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Sells by aquarium rather than by fish. The "/fish/sell/max" path separates it from
            // WaterTankFishSell.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);
            dic.Add("aquarium_idx", aquariumIdx);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/fish/sell/max", dic, callbackGameObject, callBack);
        }

        // 친구 목록
        public static void Friends(long uidx, string admitCode, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Session pair only; the friend calls that follow add "friend_idx" or a name.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/friends", dic, callbackGameObject, callBack);
        }

        // 친구 선물
        public static void FriendGift(long uidx, string admitCode, long friendIdx, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // The friend is identified by "friend_idx", the key FriendRequest and FriendReject
            // also use.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);
            dic.Add("friend_idx", friendIdx);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/friend/gift", dic, callbackGameObject, callBack);
        }

        // 친구 추천
        public static void FriendRecommend(long uidx, string admitCode, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Session pair only; no count or filter is sent.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/friend/recommend", dic, callbackGameObject, callBack);
        }

        // 친구 검색
        public static void FriendSearch(long uidx, string admitCode, string name, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // The name string is added untouched, with no trimming, so an empty string or null
            // goes into the body as is.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);
            dic.Add("name", name);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/friend/search", dic, callbackGameObject, callBack);
        }

        // 친구 요청
        public static void FriendRequest(long uidx, string admitCode, long friendIdx, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Same body as FriendGift, sent to "/friend/request".
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);
            dic.Add("friend_idx", friendIdx);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/friend/request", dic, callbackGameObject, callBack);
        }

        // 친구 삭제
        public static void FriendReject(long uidx, string admitCode, long friendIdx, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Same "friend_idx" body, sent to the "/friend/reject" path.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);
            dic.Add("friend_idx", friendIdx);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/friend/reject", dic, callbackGameObject, callBack);
        }

        // 메시지 목록
        public static void Messages(long uidx, string admitCode, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Session pair only. FriendAllow and FriendDeny each need a "message_idx" that these
            // messages would supply.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/messages", dic, callbackGameObject, callBack);
        }

        // 친구 요청 수락
        public static void FriendAllow(long uidx, string admitCode, long senderIdx, long messageIdx, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Needs both "sender_idx" and "message_idx". FriendDeny builds the identical body for
            // "/friend/deny".
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);
            dic.Add("sender_idx", senderIdx);
            dic.Add("message_idx", messageIdx);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/friend/allow", dic, callbackGameObject, callBack);
        }

        // 친구 요청 거절
        public static void FriendDeny(long uidx, string admitCode, long senderIdx, long messageIdx, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Identical keys and order to FriendAllow; only the path differs.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);
            dic.Add("sender_idx", senderIdx);
            dic.Add("message_idx", messageIdx);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/friend/deny", dic, callbackGameObject, callBack);
        }

        // 아이템 구매
        public static void ItemBuy(long uidx, string admitCode, long itemIdx, string itemType, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Sends "item_idx" and "item_type" in the same layout as ItemSell and ToolRepair.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);
            dic.Add("item_idx", itemIdx);
            dic.Add("item_type", itemType);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/item/buy", dic, callbackGameObject, callBack);
        }

        // 아이템 구매 정보
        public static void ItemBuyInfo(long uidx, string admitCode, long itemIdx, string itemType, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Builds the same body as ItemBuy, to "/item/buy/info".
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);
            dic.Add("item_idx", itemIdx);
            dic.Add("item_type", itemType);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/item/buy/info", dic, callbackGameObject, callBack);
        }

        // 아이템 횟수 초기화
        public static void ItemClearCount(long uidx, string admitCode, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Session pair only; nothing here selects which item's count is cleared.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/item/clear/count", dic, callbackGameObject, callBack);
        }

        // 페이스북 확인
        public static void FaceBookCheck(long uidx, string admitCode, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Session pair only, sent to "/facebook/check".
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/facebook/check", dic, callbackGameObject, callBack);
        }

        // 페이스북 보상
        public static void FaceBookReward(long uidx, string admitCode, long friendCount, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // friendCount is stored under the bare key "count". Zero or negative values pass
            // through unchecked.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);
            dic.Add("count", friendCount);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/facebook/reward", dic, callbackGameObject, callBack);
        }

        // 공유 횟수
        public static void ShareCount(long uidx, string admitCode, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Session pair only; ShareSns posts to "/share/sns" with the same body.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/share/count", dic, callbackGameObject, callBack);
        }

        // SNS 공유
        public static void ShareSns(long uidx, string admitCode, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Same two-entry body as ShareCount.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/share/sns", dic, callbackGameObject, callBack);
        }

        // 튜토리얼 진행
        public static void Tutorial(long uidx, string admitCode, long step, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // The step is sent as a long under "step", with no check that steps move forward.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);
            dic.Add("step", step);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/tutorial", dic, callbackGameObject, callBack);
        }

        // 튜토리얼 보상
        public static void TutorialReward(long uidx, string admitCode, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Session pair only; no step is included.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/tutorial/reward", dic, callbackGameObject, callBack);
        }

        // 인앱 결제
        public static void InappPayment(long uidx, string admitCode, string region, string store, long storeIdx, string pId, string receipt, string signature, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Builds eight entries, with "store_idx" a long and the other store fields strings.
            // The receipt and signature are stored as given, with no encoding or length limit
            // applied here.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);
            dic.Add("region", region);
            dic.Add("store", store);
            dic.Add("store_idx", storeIdx);
            dic.Add("p_id", pId);
            dic.Add("receipt", receipt);
            dic.Add("signature", signature);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/payment", dic, callbackGameObject, callBack);
        }

        // 캐시 상점
        public static void StoreCash(long uidx, string admitCode, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // StoreCash, StoreGold and StoreSale build the same session-only body and differ only
            // in path.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/store/cash", dic, callbackGameObject, callBack);
        }

        // 골드 상점
        public static void StoreGold(long uidx, string admitCode, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Same body as StoreCash, sent to "/store/gold".
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/store/gold", dic, callbackGameObject, callBack);
        }

        // 할인 상점
        public static void StoreSale(long uidx, string admitCode, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Same body as StoreCash, sent to "/store/sale".
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/store/sale", dic, callbackGameObject, callBack);
        }

        // 강화 티켓
        public static void ToolEnchantTicket(long uidx, string admitCode, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Sent to "/tool/ticket", alongside the other "/tool" calls, with no item index.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/tool/ticket", dic, callbackGameObject, callBack);
        }

        // VIP 상점
        public static void VipShop(long uidx, string admitCode, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Session pair only; VipShopBuy sends the purchase with "shop_item_idx".
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/vipshop", dic, callbackGameObject, callBack);
        }

        // VIP 상점 구매
        public static void VipShopBuy(long uidx, string admitCode, long shopItemIdx, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Uses the same "shop_item_idx" key as ShopBuy, with "/vipshop/buy" as the path.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);
            dic.Add("shop_item_idx", shopItemIdx);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/vipshop/buy", dic, callbackGameObject, callBack);
        }

        // 광고 보상 (낚시바늘)
        public static void AdsHookReward(long uidx, string admitCode, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // The three ads reward calls build identical session-only bodies; the paths
            // "/ads/hook", "/ads/gold" and "/ads/cash" pick the reward.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/ads/hook", dic, callbackGameObject, callBack);
        }

        // 광고 보상 (골드)
        public static void AdsGoldReward(long uidx, string admitCode, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Same body as AdsHookReward, sent to "/ads/gold".
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/ads/gold", dic, callbackGameObject, callBack);
        }

        // 광고 보상 (캐시)
        public static void AdsCashReward(long uidx, string admitCode, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Same body as AdsHookReward, sent to "/ads/cash".
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/ads/cash", dic, callbackGameObject, callBack);
        }

        // 광고 무료 선물
        public static void AdsFreeGift(long uidx, string admitCode, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // The path keeps camel case, "/ads/freeGift".
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/ads/freeGift", dic, callbackGameObject, callBack);
        }

        // 광고 레벨업 보상
        public static void AdsLevelUp(long uidx, string admitCode, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Session pair only, with the camel-case path "/ads/levelUp".
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/ads/levelUp", dic, callbackGameObject, callBack);
        }

        // 광고 룰렛
        public static void AdsRoulette(long uidx, string admitCode, bool isRetry, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // The flag is stored as a bool under the camel-case key "isRetry". It is not converted
            // to 1 or 0 as FishingSell does.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);
            dic.Add("isRetry", isRetry);

            SingletonMonoBehaviour<GameServer>.Instance.Request("ads/roulette", dic, callbackGameObject, callBack);
        }

        // 출석 이벤트
        public static void EventAttendance(long uidx, string admitCode, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Session pair only; EventAttendanceReward adds the day.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/event/attendance", dic, callbackGameObject, callBack);
        }

        // 출석 이벤트 보상
        public static void EventAttendanceReward(long uidx, string admitCode, long day, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // The day is a long added unchecked, so zero or out-of-range days are sent as given.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);
            dic.Add("day", day);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/event/attendance/reward", dic, callbackGameObject, callBack);
        }

        // 오늘의 선물
        public static void TodayGift(long uidx, string admitCode, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Session pair only; the reward and reserve calls share this "/today/gift" prefix.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/today/gift", dic, callbackGameObject, callBack);
        }

        // 오늘의 선물 보상
        public static void TodayGiftReward(long uidx, string admitCode, bool isAds, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // isAds is stored as a bool, as in UpgradeBonusGet. This differs from FishingSell's
            // int conversion.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);
            dic.Add("isAds", isAds);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/today/gift/reward", dic, callbackGameObject, callBack);
        }

        // 오늘의 선물 예약
        public static void TodayGiftReserve(long uidx, string admitCode, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Session pair only, sent to "/today/gift/reserve".
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/today/gift/reserve", dic, callbackGameObject, callBack);
        }

        // 패키지
        public static void Package(long uidx, string admitCode, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Session pair only, sent to "/package".
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/package", dic, callbackGameObject, callBack);
        }

        // 재료 아이템 사용
        public static void ItemUseMaterial(long uidx, string admitCode, long userItemIdx, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Same one-item body as ItemUseExp, with the item under "item_idx".
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);
            dic.Add("item_idx", userItemIdx);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/item/use/material", dic, callbackGameObject, callBack);
        }

        // PVP 시작
        public static void PvpStart(long uidx, string admitCode, long matchedUserUidx, long pvpIdx, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // The matched user's uidx goes under "your_idx", beside "pvp_idx". PvpBotStart sends
            // no opponent key.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);
            dic.Add("your_idx", matchedUserUidx);
            dic.Add("pvp_idx", pvpIdx);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/pvp/start", dic, callbackGameObject, callBack);
        }

        // PVP 종료
        public static void PvpFinish(long uidx, string admitCode, long logIdx, string result, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Sends "log_idx" and a free-form "result" string. PvpBotFinish builds the same four
            // keys for "/pvp/bot/finish".
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);
            dic.Add("log_idx", logIdx);
            dic.Add("result", result);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/pvp/finish", dic, callbackGameObject, callBack);
        }

        // PVP 봇 대전 시작
        public static void PvpBotStart(long uidx, string admitCode, long pvpIdx, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Only "pvp_idx" is added. Unlike PvpStart, there is no opponent index.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);
            dic.Add("pvp_idx", pvpIdx);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/pvp/bot/start", dic, callbackGameObject, callBack);
        }

        // PVP 봇 대전 종료
        public static void PvpBotFinish(long uidx, string admitCode, long logIdx, string result, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Identical keys and order to PvpFinish; only the path differs.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);
            dic.Add("log_idx", logIdx);
            dic.Add("result", result);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/pvp/bot/finish", dic, callbackGameObject, callBack);
        }

        // 입장한 낚시터
        public static void EnteredMap(long uidx, string admitCode, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Routed to "/user/enteredMap", the only "/user" path here that carries the session
            // pair.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/user/enteredMap", dic, callbackGameObject, callBack);
        }

        // 낚시 종료
        public static void FishingEnd(long uidx, string admitCode, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Session pair only, sent to "/fishing/end".
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/fishing/end", dic, callbackGameObject, callBack);
        }

        // 쿠폰
        public static void Coupon(long uidx, string admitCode, string couponCode, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // The coupon code string goes into "coupon_code" untouched, with no trimming or case
            // change.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);
            dic.Add("coupon_code", couponCode);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/coupon", dic, callbackGameObject, callBack);
        }

        // 보관함 최소 만료 시간
        public static void MinimumMaxDateByWaterTanks(long uidx, string admitCode, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Session pair only, sent to "/minimum/maxdate/watertanks".
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/minimum/maxdate/watertanks", dic, callbackGameObject, callBack);
        }

        // 추천 게임 타이머
        public static void MoreGamesTimer(long uidx, string admitCode, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Session pair only; MoreGamesReward adds the game index.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/moregames/timer", dic, callbackGameObject, callBack);
        }

        // 추천 게임 보상
        public static void MoreGamesReward(long uidx, long moreGamedIdx, string admitCode, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // The parameter order differs from the rest: the game index comes second, before
            // admitCode. A positional caller that swaps the two long-and-string arguments fails to
            // compile rather than sending them wrongly. The index is stored under the bare key
            // "idx".
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);
            dic.Add("idx", moreGamedIdx);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/moregames/reward", dic, callbackGameObject, callBack);
        }

        // 랭킹 보상
        public static void RankingReward(long uidx, string admitCode, CS_RankingRewardItems items, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // items is turned into a string by Unity's JsonUtility.ToJson before insertion, so the
            // "items" entry is JSON text rather than the object. Only fields JsonUtility
            // serializes appear in that text.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);
            dic.Add("items", JsonUtility.ToJson(items));

            SingletonMonoBehaviour<GameServer>.Instance.Request("/ranking/reward", dic, callbackGameObject, callBack);
        }

        // 인벤토리 여유 공간 확인
        public static void EnoughInventoryFreeSpace(long uidx, string admitCode, CS_EnoughInventoryFreeSpaceItems items, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Same pattern as RankingReward: the "items" entry holds the JsonUtility.ToJson text
            // of the argument, not the object.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);
            dic.Add("items", JsonUtility.ToJson(items));

            SingletonMonoBehaviour<GameServer>.Instance.Request("/enoughinventoryfreespace", dic, callbackGameObject, callBack);
        }

        // 럭키박스
        public static void LuckyBox(long uidx, string admitCode, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Sent under the chest group at "/chest/luckybox", with the session pair only.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/chest/luckybox", dic, callbackGameObject, callBack);
        }

        // 잡은 물고기
        public static void CaughtFish(long uidx, string admitCode, List<long> mapIdx, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // The list is stored by reference under "mapIdx", not copied. Changes the caller makes
            // to that list afterwards are visible through the dictionary. An empty list is added
            // as is.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);
            dic.Add("mapIdx", mapIdx);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/caughtfish", dic, callbackGameObject, callBack);
        }

        // 주간 물고기 목록
        public static void WeeklyFishesList(long uidx, string admitCode, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Session pair only; the reward and regist calls add a fish index and grade.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/weeklyfishes/list", dic, callbackGameObject, callBack);
        }

        // 주간 물고기 보상
        public static void WeeklyFishesReward(long uidx, string admitCode, GameObject callbackGameObject, long fishIdx, long fishGrade, GameServer.OnRecvCallBack callBack) {
            // Unlike most methods, callbackGameObject comes before fishIdx and fishGrade, with the
            // delegate still last. It sends "fish_idx" and "fish_grade".
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);
            dic.Add("fish_idx", fishIdx);
            dic.Add("fish_grade", fishGrade);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/weeklyfishes/reward", dic, callbackGameObject, callBack);
        }

        // 주간 물고기 등록
        public static void WeeklyFishesRegist(long uidx, string admitCode, GameObject callbackGameObject, long fishIdx, long fishGrade, GameServer.OnRecvCallBack callBack) {
            // Same argument order and same two extra keys as WeeklyFishesReward, sent to
            // "/weeklyfishes/regist".
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);
            dic.Add("fish_idx", fishIdx);
            dic.Add("fish_grade", fishGrade);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/weeklyfishes/regist", dic, callbackGameObject, callBack);
        }

        // 잡은 물고기 수
        public static void CaughtFishCount(long uidx, string admitCode, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Session pair only; CaughtFish sends a map list to the related "/caughtfish" path.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/caughtfish/count", dic, callbackGameObject, callBack);
        }

        // 부스터 적용
        public static void ApplyBooster(long uidx, string admitCode, Global.eBooster boosterType, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // The enum is cast to int, so "boosterType" holds the member's numeric value and not
            // its name. Reordering or renumbering eBooster members changes what is sent.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);
            dic.Add("boosterType", (int)boosterType);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/applybooster", dic, callbackGameObject, callBack);
        }

        // 골든타임 활성 시간
        public static void GoldenTimeActiveTick(long uidx, string admitCode, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Session pair only, sent to "/goldentime/activetick".
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/goldentime/activetick", dic, callbackGameObject, callBack);
        }

        // 골든타임 아이템 획득
        public static void GoldenTimeAcquireItem(long uidx, string admitCode, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Session pair only, sent to "/goldentime/acquireitem".
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/goldentime/acquireitem", dic, callbackGameObject, callBack);
        }

        // 업그레이드 보너스 받기
        public static void UpgradeBonusGet(long uidx, string admitCode, bool isAds, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // isAds is stored as a bool under the same key TodayGiftReward uses.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);
            dic.Add("isAds", isAds);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/upgrade/bonus/get", dic, callbackGameObject, callBack);
        }

        // 이벤트 낚시터 상태
        public static void EventMapStatus(long uidx, string admitCode, long mapIdx, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // The map goes under camel-case "mapIdx". EventMapCloseCheck and EventMapOpen build
            // this same body for their own paths.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);
            dic.Add("mapIdx", mapIdx);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/eventmap/status", dic, callbackGameObject, callBack);
        }

        // 이벤트 낚시터 종료 확인
        public static void EventMapCloseCheck(long uidx, string admitCode, long mapIdx, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Same body as EventMapStatus, sent to "/eventmap/closecheck".
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);
            dic.Add("mapIdx", mapIdx);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/eventmap/closecheck", dic, callbackGameObject, callBack);
        }

        // 이벤트 낚시터 열기
        public static void EventMapOpen(long uidx, string admitCode, long mapIdx, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Same body as EventMapStatus, sent to "/eventmap/open".
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);
            dic.Add("mapIdx", mapIdx);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/eventmap/open", dic, callbackGameObject, callBack);
        }

        // 초보자 지원
        public static void StarterSupport(long uidx, string admitCode, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Session pair only, sent to "/starter/support".
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/starter/support", dic, callbackGameObject, callBack);
        }

        // 초보자 선물 받기
        public static void GetStarterGiftItem(long uidx, string admitCode, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // The path is "/starter/gift". StarterGiftStatus extends the same path with "/status"
            // and sends the same body.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/starter/gift", dic, callbackGameObject, callBack);
        }

        // 초보자 선물 상태
        public static void StarterGiftStatus(long uidx, string admitCode, GameObject callbackGameObject, GameServer.OnRecvCallBack callBack) {
            // Same two entries as GetStarterGiftItem. Only the longer path separates the status
            // request.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("uidx", uidx);
            dic.Add("admit_code", admitCode);

            SingletonMonoBehaviour<GameServer>.Instance.Request("/starter/gift/status", dic, callbackGameObject, callBack);
        }
    }
}
