/*
 * Subclass of UIFirebaseRankingData that adds no members of its own.
 */
using UnityEngine;

public class UIFirebaseRankingMyData : UIFirebaseRankingData
{

}
