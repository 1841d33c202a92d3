/*
 * Groups the short string and integer codes the game uses for chest, enchant, fish, item,
 * currency, platform and device values, one nested static class per category. The same letter can
 * mean different things in different groups: "n" is NORMAL in three groups, and "g" stands for
 * GOOD, GOLD and GOOGLE. A code can therefore be read correctly only together with its group. All
 * members are const, so any assembly that uses them compiles the values in, and changing one
 * requires rebuilding its callers.
 */
using UnityEngine;

public static class VirtualConfigGame
{
	public static class CHEST_TYPE
	{
		public const string NORMAL = "n";
		public const string LUXURY = "l";
	}
	
	public static class ENCHANT_TYPE
	{
		public const string NORMAL = "n";
		public const string PREMIUM = "p";
		public const string MASTER = "m";
	}
	
	public static class ENCHANT_RESULT
	{
		public const string SUCCESS = "s";
		public const string FAIL = "f";
	}
	
	public static class MATERIAL_TYPE
	{
		public const string FISH = "fish";
		public const string ITEM = "item";
	}
	
	public static class CASTING_ACCURACY
	{
		public const string PERFECT = "p";
		public const string GOOD = "g";
		public const string MISS = "m";
	}
	
	/// <summary>
	/// These numbers skip 6, so they cannot serve as a dense array index.
	/// </summary>
	public static class BOOSTER_TYPE
	{
		public const int A_GRADE_UP = 1;
		public const int S_GRADE_UP = 2;
		public const int SS_GRADE_UP = 3;
		public const int SSS_GRADE_UP = 4;
		public const int RARE_4_5_UP = 5;
		public const int REEL_DAMAGE_UP = 7;
		public const int ROD_DAMAGE_UP = 8;
		public const int POWER_DAMAGE_UP = 9;
	}
	
	/// <summary>
	/// These indices skip 11 through 13, and every REEL, ROD and CRT damage entry comes in a 10 and
	/// 15 pair.
	/// </summary>
	public static class BOOSTER_ITEM_IDX
	{
		public const int CATCH_UP_A_5 = 1;
		public const int CATCH_UP_A_10 = 2;
		public const int CATCH_UP_S_5 = 3;
		public const int CATCH_UP_S_10 = 4;
		public const int CATCH_UP_SS_5 = 5;
		public const int CATCH_UP_SS_10 = 6;
		public const int CATCH_UP_SSS_5 = 7;
		public const int CATCH_UP_SSS_10 = 8;
		public const int CATCH_UP_SP_5 = 9;
		public const int CATCH_UP_SP_10 = 10;
		public const int REEL_DAMAGE_UP_10 = 14;
		public const int REEL_DAMAGE_UP_15 = 15;
		public const int ROD_DAMAGE_UP_10 = 16;
		public const int ROD_DAMAGE_UP_15 = 17;
		public const int CRT_DAMAGE_UP_10 = 18;
		public const int CRT_DAMAGE_UP_15 = 19;
	}
	
	public static class FISH_TYPE
	{
		public const string NORMAL = "n";
		public const string BOSS = "b";
		public const string MATERIAL = "m";
	}
	
	/// <summary>
	/// CURRENCY_TYPE and STORE_ITEM_TYPE share "g" and "c", and only the store group adds "p" for
	/// PACKAGE.
	/// </summary>
	public static class CURRENCY_TYPE
	{
		public const string GOLD = "g";
		public const string CASH = "c";
	}
	
	public static class STORE_ITEM_TYPE
	{
		public const string GOLD = "g";
		public const string CASH = "c";
		public const string PACKAGE = "p";
	}
	
	/// <summary>
	/// These short codes are paired with the full names in PLATFORM_DATA below. GUEST has a full
	/// name but no short code here.
	/// </summary>
	public static class PLATFORM_PARAM
	{
		public const string APPLE = "a";
		public const string GOOGLE = "g";
		public const string FACEBOOK = "f";
	}
	
	public static class PLATFORM_DATA
	{
		public const string APPLE = "apple";
		public const string GOOGLE = "google";
		public const string FACEBOOK = "facebook";
		public const string GUEST = "guest";
	}
	
	public static class DEVICE_PARAM
	{
		public const string ANDROID = "a";
		public const string IPHONE = "i";
		public const string PC = "p";
	}
	
	/// <summary>
	/// "iPhone" is mixed case while the other device names are lowercase, so exact string
	/// comparisons must keep that spelling.
	/// </summary>
	public static class DEVICE_DATA
	{
		public const string ANDROID = "android";
		public const string IPHONE = "iPhone";
		public const string PC = "pc";
	}
	
	public static class FRIEND_STATUS
	{
		public const string REQUEST = "req";
		public const string RECEIVE = "rec";
		public const string COMPLETE = "cmp";
	}
	
	public static class ITEM_TYPE
	{
		public const string REEL = "reel";
		public const string ROD = "rod";
		public const string FISH_LINE = "fish_line";
		public const string FISH_BAIT = "fish_bait";
		public const string GROUND_BAIT = "ground_bait";
		public const string FLOAT = "float";
		public const string BOOST = "boost";
		public const string CURRENCY = "currency";
		public const string TICKET = "ticket";
		public const string MATERIAL = "material";
	}
	
	/// <summary>
	/// These are numbered 1 through 8 with no gaps. TICKET_ITEM_IDX below uses a separate numbering
	/// for the individual ticket items.
	/// </summary>
	public static class TICKET_TYPE
	{
		public const int AUTO_FISHING = 1;
		public const int CONTEST_ENTRY = 2;
		public const int TREASURE_BOX_KEY = 3;
		public const int ENCHANT = 4;
		public const int EXP_UP = 5;
		public const int GROW_UP = 6;
		public const int VIP_EVOLUTION = 7;
		public const int MATERIAL = 8;
	}
	
	public static class TICKET_ITEM_IDX
	{
		public const int POTION_OF_TIME = 1;
		public const int NORMAL_ENTER_TICKET = 2;
		public const int PRO_ENTER_TICKET = 3;
		public const int NORMAL_BOX_KEY = 4;
		public const int LUXURY_BOX_KEY = 5;
		public const int PREMIUM_ENCHANT_TICKET = 6;
		public const int MASTER_ENCHANT_TICKET = 7;
		public const int EXP_200_TICKET = 8;
		public const int EXP_500_TICKET = 9;
		public const int EXP_1500_TICKET = 10;
		public const int EXP_4000_TICKET = 11;
		public const int GROW_UP_2 = 12;
		public const int GROW_UP_4 = 13;
		public const int GROW_UP_8 = 14;
	}
	
	public static class CONTEST_TICKET_TYPE
	{
		public const string NORMAL = "normal";
		public const string PREMIUM = "premium";
	}
	
	public static class CONTEST_GROUP_TYPE
	{
		public const string MAX = "max";
		public const string MANY = "many";
	}
	
	/// <summary>
	/// These integer currency indices are separate from the string codes in CURRENCY_TYPE. Only
	/// this group has an entry for HOOK.
	/// </summary>
	public static class CURRENCY_IDX
	{
		public const int GOLD = 1;
		public const int CASH = 2;
		public const int HOOK = 3;
	}
}
