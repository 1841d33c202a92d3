/*
 * Reply shape of the lobby, built on SC_Base. It holds one Game record with level, currencies,
 * limits and ad dates, booster expiries, and a list of equipped items. It also holds counters for
 * fish, gifts, messages and space, plus fish-book entries, packages and the lucky-box state.
 * Nested records and lists start as empty instances, so a reply that omits a section leaves empty
 * values rather than null.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Lobby reply: the player's game state, boosters, equipped items and tools, aquarium room,
/// fish-book alerts, packages and the lucky box.
/// </summary>
[Serializable]
public class SC_Lobby : SC_Base
{
    [Serializable]
    public class Game
    {
        public int level;
        public long exp;
        public long max_exp;
        public int hook;
        public int max_hook;
        public long gold;
        public int cash;
        public int bag_size;
        public int friend_count;
        public int vip_level;
        public long vip_exp;
        public long vip_max_exp;
        public long auto_count;
        public long max_auto_count;
        public long retry_count;
        public int tutorial_step;
        public int diff_time;
        public int activeFreeGift;
        public int isLastFishing;
        /// <summary>
        /// The ad dates, like server_time, are kept as text; nothing in this class parses them.
        /// </summary>
        public string adsNextGoldDate;
        public string adsNextHookDate;
        public string adsNextCashDate;
        public string adsNextRouletteDate;
    }

    [Serializable]
    public class Booster
    {
        public long expireExpTick;
        public long expireGoldTick;
    }

    [Serializable]
    public class Equipped
    {
        public long idx;
        public string item_type;
        public long item_idx;
        /// <summary>
        /// item_count is an int, while the item indexes are longs.
        /// </summary>
        public int item_count;
    }

    [Serializable]
    public class LuckyBox
    {
        public int lastFreeAdsCount;
        public long nextFreeOpenDateTick;
        public bool isFreeOpen;
    }

    public Game game = new Game();
    public Booster booster = new Booster();
    public List<Equipped> equipped = new List<Equipped>();
    public int max_fish;
    public int gift_count;
    public int message_count;
    public int aquarium_space;
    public int user_item_count;
    public List<int> fishBook = new List<int>();
    public int hook_charge_time;
    public string server_time;
    public List<Package> packages = new List<Package>();
    public LuckyBox luckybox = new LuckyBox();
}
