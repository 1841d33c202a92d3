/*
 * Kinds of analytics hit. The values are implicit from 0, so reordering members changes their
 * numbers.
 */
using UnityEngine;

#region GoogleAnalyticsHitType
public enum GoogleAnalyticsHitType
{
	PAGEVIEW,		// firebase Analytics 대체 가능
	APPVIEW,		// firebase Analytics 대체 가능
	EVENT,			// firebase Analytics 대체 가능
	TRANSACTION,	// firebase Analytics 대체 가능
	ITEM,			// firebase Analytics 대체 가능
	SOCIAL,			// firebase Analytics 대체 가능
	EXCEPTION,
	TIMING,			// firebase Analytics 대체 가능
	SCREENVIEW		// firebase Analytics 대체 가능
}
#endregion
