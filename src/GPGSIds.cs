/*
 * String constants naming the achievement and leaderboard ids. Because they are const, callers
 * compile the values in.
 */
using UnityEngine;

public static class GPGSIds
{
	public const string achievement_5 = "ACHIEVEMENT_5_ID";
	public const string leaderboard_1 = "LEADERBOARD_1_ID";
	public const string achievement_1 = "ACHIEVEMENT_1_ID";
	public const string achievement_2 = "ACHIEVEMENT_2_ID";
	public const string achievement_3 = "ACHIEVEMENT_3_ID";
	public const string achievement_4 = "ACHIEVEMENT_4_ID";
}
