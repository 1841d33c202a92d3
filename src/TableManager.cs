/*
 * Loads every game data table once in Awake from JSON text assets under Resources/Table and keeps
 * them in memory for the session. Tables looked up by a key become dictionaries keyed by that
 * column; the rest stay lists searched linearly. Lookups through find return null for an unknown
 * key instead of throwing. Other managers read these tables, PurchaseManager in its own Awake for
 * one, so this manager must wake first. Most getters return fresh lists, but a few hand out the
 * stored list or its enumerator.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;
using UnityEngine;

#endregion

/// <summary>
/// The game's data tables, each read from Resources/Table/&lt;TB name&gt; (a JSON array of rows) when
/// the manager wakes.
/// </summary>
public class TableManager : SingletonMonoBehaviour<TableManager>
{
    /// <summary>
    /// Keyed tables: ToDictionary in Awake throws on a duplicate key, so each key column must be
    /// unique in its asset.
    /// </summary>
    private Dictionary<string, TBGlobal> m_globals;
    private Dictionary<string, TBString> m_strings;
    private Dictionary<long, TBGameLevel> m_gameLevels;
    private Dictionary<long, TBGoldenTime> m_goldenTimes;
    private Dictionary<long, TBPackage> m_packages;
    /// <summary>
    /// List tables are read in order or searched by a column that need not be unique, and the first
    /// matching row wins.
    /// </summary>
    private List<TBStarterGift> m_starterGifts;
    private Dictionary<long, TBAquarium> m_aquariums;
    private List<TBDefaultItem> m_defaultItems;
    private Dictionary<long, TBReelEnchant> m_reelEnchants;
    private Dictionary<long, TBRodEnchant> m_rodEnchants;
    private Dictionary<long, TBFishGrade> m_fishGrades;
    private Dictionary<long, TBMap> m_maps;
    private Dictionary<long, TBEventMap> m_eventMaps;
    private Dictionary<long, TBFish> m_fishes;
    private Dictionary<long, TBFishBait> m_fishBaits;
    private Dictionary<long, TBGroundBait> m_groundBaits;
    private Dictionary<long, TBBoostItem> m_boostItems;
    private List<TBFishRareProbability> m_fishRareProbabilities;
    private List<TBFishGradeProbability> m_fishGradeProbabilities;
    private Dictionary<long, TBRod> m_rods;
    private Dictionary<long, TBReel> m_reels;
    private Dictionary<long, TBFishLine> m_fishLines;
    private Dictionary<long, TBTicket> m_tickets;
    private List<TBEvolutionMaterial> m_evolutionMaterials;
    private Dictionary<long, TBShop> m_shops;
    private Dictionary<long, TBStore> m_stores;
    private List<TBPackageItem> m_packageItems;
    private Dictionary<long, TBBooster> m_boosters;
    private List<TBTreasureChest> m_treasureChests;
    private List<TBRoulette> m_roulettes;
    private Dictionary<long, TBTodayGift> m_todayGifts;
    private List<TBAttendanceReward> m_attendanceRewards;
    private List<TBCoupon> m_coupons;
    private List<TBStarterSupport> m_starterSupports;
    private Dictionary<long, TBFishBook> m_fishBooks;
    private Dictionary<long, TBCurrency> m_currencies;
    private List<TBRanking> m_rankings;
    private List<TBRankingReward> m_rankingRewards;

    private void Awake()
    {
        // Tables load one after another. An exception from any of them, such as a missing asset, a
        // malformed row or a duplicate key, stops Awake and leaves the later tables null.
        m_globals = loadTable<TBGlobal>("TBGlobal").ToDictionary(row => row.Key);
        m_strings = loadTable<TBString>("TBString").ToDictionary(row => row.Key);
        // Game levels are keyed by their Level column rather than Idx.
        m_gameLevels = loadTable<TBGameLevel>("TBGameLevel").ToDictionary(row => row.Level);
        m_goldenTimes = loadTable<TBGoldenTime>("TBGoldenTime").ToDictionary(row => row.Idx);
        // Packages are keyed by the packageIdx column rather than Idx.
        m_packages = loadTable<TBPackage>("TBPackage").ToDictionary(row => row.packageIdx);
        m_starterGifts = loadTable<TBStarterGift>("TBStarterGift");
        m_aquariums = loadTable<TBAquarium>("TBAquarium").ToDictionary(row => row.Idx);
        m_defaultItems = loadTable<TBDefaultItem>("TBDefaultItem");
        m_reelEnchants = loadTable<TBReelEnchant>("TBReelEnchant").ToDictionary(row => row.Idx);
        m_rodEnchants = loadTable<TBRodEnchant>("TBRodEnchant").ToDictionary(row => row.Idx);
        m_fishGrades = loadTable<TBFishGrade>("TBFishGrade").ToDictionary(row => row.Idx);
        m_maps = loadTable<TBMap>("TBMap").ToDictionary(row => row.Idx);
        m_eventMaps = loadTable<TBEventMap>("TBEventMap").ToDictionary(row => row.Idx);
        m_fishes = loadTable<TBFish>("TBFish").ToDictionary(row => row.Idx);
        m_fishBaits = loadTable<TBFishBait>("TBFishBait").ToDictionary(row => row.Idx);
        m_groundBaits = loadTable<TBGroundBait>("TBGroundBait").ToDictionary(row => row.Idx);
        m_boostItems = loadTable<TBBoostItem>("TBBoostItem").ToDictionary(row => row.Idx);
        m_fishRareProbabilities = loadTable<TBFishRareProbability>("TBFishRareProbability");
        m_fishGradeProbabilities = loadTable<TBFishGradeProbability>("TBFishGradeProbability");
        m_rods = loadTable<TBRod>("TBRod").ToDictionary(row => row.Idx);
        m_reels = loadTable<TBReel>("TBReel").ToDictionary(row => row.Idx);
        m_fishLines = loadTable<TBFishLine>("TBFishLine").ToDictionary(row => row.Idx);
        m_tickets = loadTable<TBTicket>("TBTicket").ToDictionary(row => row.Idx);
        m_evolutionMaterials = loadTable<TBEvolutionMaterial>("TBEvolutionMaterial");
        m_shops = loadTable<TBShop>("TBShop").ToDictionary(row => row.Idx);
        m_stores = loadTable<TBStore>("TBStore").ToDictionary(row => row.Idx);
        m_packageItems = loadTable<TBPackageItem>("TBPackageItem");
        m_boosters = loadTable<TBBooster>("TBBooster").ToDictionary(row => row.Idx);
        m_treasureChests = loadTable<TBTreasureChest>("TBTreasureChest");
        m_roulettes = loadTable<TBRoulette>("TBRoulette");
        m_todayGifts = loadTable<TBTodayGift>("TBTodayGift").ToDictionary(row => row.Idx);
        m_attendanceRewards = loadTable<TBAttendanceReward>("TBAttendanceReward");
        m_coupons = loadTable<TBCoupon>("TBCoupon");
        m_starterSupports = loadTable<TBStarterSupport>("TBStarterSupport");
        m_fishBooks = loadTable<TBFishBook>("TBFishBook").ToDictionary(row => row.Idx);
        m_currencies = loadTable<TBCurrency>("TBCurrency").ToDictionary(row => row.Idx);
        m_rankings = loadTable<TBRanking>("TBRanking");
        m_rankingRewards = loadTable<TBRankingReward>("TBRankingReward");
    }

    private List<T> loadTable<T>(string name)
    {
        // A missing asset makes asset null, so reading its text throws a NullReferenceException.
        TextAsset asset = Resources.Load<TextAsset>("Table/" + name);
        // LitJson maps each array element onto a new T by member name, so the asset must hold a
        // top-level JSON array.
        return JsonMapper.ToObject<List<T>>(asset.text);
    }

    /// <summary>
    /// Shared lookup for the keyed tables. TryGetValue avoids the indexer's KeyNotFoundException,
    /// and the class constraint lets a miss return null. A null string key still throws.
    /// </summary>
    private static TValue find<TKey, TValue>(Dictionary<TKey, TValue> table, TKey key) where TValue : class
    {
        TValue row;
        return table.TryGetValue(key, out row) ? row : null;
    }

    public int GetGlobalInt(string key)
    {
        TBGlobal row = find(m_globals, key);
        // A missing key gives 0, but a present value that is not a whole number in int range makes
        // int.Parse throw.
        return null == row ? 0 : int.Parse(row.Value);
    }

    public string GetGlobalStr(string key)
    {
        TBGlobal row = find(m_globals, key);
        return null == row ? string.Empty : row.Value;
    }

    /// <summary>
    /// The text for key with args put in its places; the key itself when the table lacks it.
    /// </summary>
    public string GetString(string key, params object[] args)
    {
        TBString row = find(m_strings, key);
        if (null == row)
        {
            return key;
        }
        // With no args the text is returned untouched, so literal braces in it are harmless. With
        // args, every {n} placeholder needs a matching argument or string.Format throws. For
        // example, "Lv {0}" with 12 gives "Lv 12".
        return 0 == args.Length ? row.Text : string.Format(row.Text, args);
    }

    public string GetDefaultOrString(string key)
    {
        // Passes no args, so it returns the raw text, or the key itself when the table lacks it.
        return GetString(key);
    }

    public TBGameLevel GetGameLevel(long level)
    {
        return find(m_gameLevels, level);
    }

    public bool ExistGameLevel(long level)
    {
        // True only for a level that has its own row; gaps in the level column count as missing.
        return m_gameLevels.ContainsKey(level);
    }

    public long GetGameLevelMax()
    {
        // Max throws on an empty level table.
        return m_gameLevels.Keys.Max();
    }

    /// <summary>
    /// A random golden time other than the previous one, when there is another.
    /// </summary>
    public TBGoldenTime getRandGoldenTime(long prevIdx)
    {
        // For example, with golden times 1, 2 and 3 and prevIdx 2, the pick is 1 or 3 at random.
        List<TBGoldenTime> rows = m_goldenTimes.Values.Where(row => row.Idx != prevIdx).ToList();
        if (0 == rows.Count)
        {
            // With a single golden time the previous one comes back again; with none, find gives
            // null.
            return find(m_goldenTimes, prevIdx);
        }
        // The int overload of Random.Range excludes its upper bound, so the index stays between 0
        // and Count - 1.
        return rows[UnityEngine.Random.Range(0, rows.Count)];
    }

    public Dictionary<long, TBPackage>.Enumerator getPackageEnumerator()
    {
        // A struct enumerator over the stored dictionary itself; it throws if the table changes
        // while it is in use.
        return m_packages.GetEnumerator();
    }

    public TBPackage getPackage(long packageIdx)
    {
        return find(m_packages, packageIdx);
    }

    public TBStarterGift getStarterGift()
    {
        // Only the first row is used, and an empty table gives null.
        return m_starterGifts.FirstOrDefault();
    }

    public TBAquarium GetAquarium(long idx)
    {
        return find(m_aquariums, idx);
    }

    private static bool isTool(TBDefaultItem row)
    {
        // Compares the row's ItemType text with the enum names reel and rod exactly, so the
        // table's casing must match.
        return Global.ItemType.reel.ToString() == row.ItemType || Global.ItemType.rod.ToString() == row.ItemType;
    }

    public List<TBDefaultItem> getDefaultInventoryItems()
    {
        // Items and tools split the default rows between them, so each row lands in exactly one of
        // the two lists.
        return m_defaultItems.Where(row => false == isTool(row)).ToList();
    }

    public List<TBDefaultItem> getDefaultInventoryTools()
    {
        return m_defaultItems.Where(isTool).ToList();
    }

    public TBReelEnchant GetReelEnchant(long idx)
    {
        return find(m_reelEnchants, idx);
    }

    public TBRodEnchant GetRodEnchant(long idx)
    {
        return find(m_rodEnchants, idx);
    }

    /// <summary>
    /// The fish grades of the weekly missions, from the global weekly_fish_grade_ids ("1|2|3").
    /// </summary>
    public List<long> getWeeklyFishGradeIds()
    {
        // For example, "1|2|3" gives 1, 2 and 3. Empty parts such as the one in "1||2" are
        // skipped, a missing key gives no ids, and a part that is not a number makes long.Parse
        // throw.
        return GetGlobalStr("weekly_fish_grade_ids").Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries).Select(long.Parse).ToList();
    }

    public TBFishGrade GetFishGrade(long idx)
    {
        return find(m_fishGrades, idx);
    }

    /// <summary>
    /// The highest normal map the level can enter; 0 when there is none.
    /// </summary>
    public int firstCanEnterMapOrderByDesc(int level)
    {
        // Collects the map ids behind event maps, so those maps are left out of the normal ones.
        HashSet<long> eventMaps = new HashSet<long>(m_eventMaps.Values.Select(row => (long) row.MapIdx));
        // Highest means the largest Idx, not the largest LimitLevel. For example, with maps 1, 2
        // and 3 limited to levels 1, 5 and 10 and map 2 being an event map, level 12 gives map 3
        // and level 7 gives map 1.
        TBMap map = m_maps.Values.Where(row => row.LimitLevel <= level && false == eventMaps.Contains(row.Idx)).OrderByDescending(row => row.Idx).FirstOrDefault();
        // 0 stands for no enterable map, for instance a level below every map's limit.
        return null == map ? 0 : (int) map.Idx;
    }

    public TBMap GetMap(long idx)
    {
        return find(m_maps, idx);
    }

    public Dictionary<long, TBEventMap>.Enumerator getEventMapEnumerator()
    {
        return m_eventMaps.GetEnumerator();
    }

    public TBEventMap GetEventMap(long idx)
    {
        return find(m_eventMaps, idx);
    }

    public TBFish GetFish(long idx)
    {
        return find(m_fishes, idx);
    }

    public List<TBFish> getFishesByMap(int mapIdx)
    {
        // A linear scan over all fish that builds a new list on each call.
        return m_fishes.Values.Where(row => row.MapIdx == mapIdx).ToList();
    }

    public List<TBFishGrade> getFishGradeList()
    {
        return m_fishGrades.Values.ToList();
    }

    public TBFishBait GetFishBait(long idx)
    {
        return find(m_fishBaits, idx);
    }

    public TBGroundBait GetGroundBait(long idx)
    {
        return find(m_groundBaits, idx);
    }

    public TBBoostItem GetBoostItem(long idx)
    {
        return find(m_boostItems, idx);
    }

    public List<TBFishRareProbability> getFishRareProbabilities(int mapIdx)
    {
        return m_fishRareProbabilities.Where(row => row.MapIdx == mapIdx).ToList();
    }

    public List<TBFishGradeProbability> getFishGradeProbabilities()
    {
        // Returns the stored list itself, so a caller that changes it changes the table for every
        // later reader.
        return m_fishGradeProbabilities;
    }

    public TBRod GetRod(long idx)
    {
        return find(m_rods, idx);
    }

    public TBReel GetReel(long idx)
    {
        return find(m_reels, idx);
    }

    public TBFishLine GetFishLine(long idx)
    {
        return find(m_fishLines, idx);
    }

    public TBTicket GetTicket(long idx)
    {
        return find(m_tickets, idx);
    }

    public TBEvolutionMaterial getEvolutionMaterial(string itemType, long itemIdx)
    {
        // The first row matching both type and index, or null when none matches.
        return m_evolutionMaterials.FirstOrDefault(row => row.ItemType == itemType && row.ItemIdx == itemIdx);
    }

    public List<TBShop> getShopList(string shopType)
    {
        return m_shops.Values.Where(row => row.ShopType == shopType).ToList();
    }

    public TBShop GetShop(long idx)
    {
        return find(m_shops, idx);
    }

    public TBStore GetStore(long idx)
    {
        return find(m_stores, idx);
    }

    public List<TBStore> getStoreList()
    {
        return m_stores.Values.ToList();
    }

    public List<TBPackageItem> GetPackageItemList(long packageIdx)
    {
        return m_packageItems.Where(row => row.PackageIdx == packageIdx).ToList();
    }

    public TBBooster GetBooster(long idx)
    {
        return find(m_boosters, idx);
    }

    public List<TBTreasureChest> getTreasureChests(string chestType)
    {
        return m_treasureChests.Where(row => row.ChestType == chestType).ToList();
    }

    public List<TBRoulette> getRouletteList()
    {
        // Also returns the stored list itself, not a copy.
        return m_roulettes;
    }

    public TBTodayGift getTodayGift(long idx)
    {
        return find(m_todayGifts, idx);
    }

    public int getTodayGiftCount()
    {
        // The number of rows, whatever their Idx values are.
        return m_todayGifts.Count;
    }

    public List<TBAttendanceReward>.Enumerator getAttendanceRewardEnumerator()
    {
        // A struct enumerator over the stored list; adding or removing rows while it is in use
        // throws.
        return m_attendanceRewards.GetEnumerator();
    }

    public TBCoupon getCoupon(string code)
    {
        // Codes compare exactly and case-sensitively; the first matching row wins, and an unknown
        // code gives null.
        return m_coupons.FirstOrDefault(row => row.Code == code);
    }

    public TBStarterSupport getStarterSupport()
    {
        return m_starterSupports.FirstOrDefault();
    }

    public TBGoldenTime getGoldenTime(long idx)
    {
        return find(m_goldenTimes, idx);
    }

    public TBFishBook GetFishBook(long idx)
    {
        return find(m_fishBooks, idx);
    }

    public TBCurrency GetCurrency(long idx)
    {
        return find(m_currencies, idx);
    }

    /// <summary>
    /// The map the fish lives on.
    /// </summary>
    public TBMap findMapFromFish(long fishIdx)
    {
        TBFish fish = GetFish(fishIdx);
        // Null when either the fish or its map is missing from the tables.
        return null == fish ? null : GetMap(fish.MapIdx);
    }

    public TBRanking getRanking()
    {
        return m_rankings.FirstOrDefault();
    }

    /// <summary>
    /// How many ranks are paid a reward.
    /// </summary>
    public int getRankingRewardCount()
    {
        // Counts reward rows, which gives one per paid rank when the table lists each rank once.
        return m_rankingRewards.Count;
    }

    /// <summary>
    /// Null for a rank that is paid nothing.
    /// </summary>
    public TBRankingReward getRankingReward(int ranking)
    {
        // Linear search in which the first row with that rank wins.
        return m_rankingRewards.FirstOrDefault(row => row.Ranking == ranking);
    }

    public string getCountryFlagSpriteName(string countryCode)
    {
        // For example, country code KR gives flag_KR; the code is used as given, with its case
        // unchanged.
        return "flag_" + countryCode;
    }
}
