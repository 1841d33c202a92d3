/*
 * Ranking list row that adds a reward icon and count to the base data display. setData fills the
 * base fields first. For a positive ranking it then shows the reward from the table. Both reward
 * widgets are hidden when the ranking is zero or negative, or when the table has no entry.
 */
using UnityEngine;

public class UIFirebaseRankingScrollItem : UIFirebaseRankingData
{
    [SerializeField] UISprite m_rewardIcon;
    [SerializeField] UILabel m_rewardCount;

    public override void setData(FirebaseRankingData data)
    {
        base.setData(data);

        // Only positive rankings look up a reward. Otherwise the icon and count are hidden.
        if (0 < data.ranking)
        {
            setReward(data.ranking);
        }
        else
        {
            m_rewardIcon.gameObject.SetActive(false);
            m_rewardCount.gameObject.SetActive(false);
        }
    }

    void setReward(int ranking)
    {
        var tbReward = SingletonMonoBehaviour<TableManager>.Instance.getRankingReward(ranking);
        if (null != tbReward)
        {
            m_rewardIcon.gameObject.SetActive(true);
            m_rewardCount.gameObject.SetActive(true);
            // The count is shown unformatted here, whereas the reward panel passes it through
            // Util.GetComma.
            m_rewardCount.text = string.Format("X {0}", tbReward.ItemCount);
        }
        else
        {
            m_rewardIcon.gameObject.SetActive(false);
            m_rewardCount.gameObject.SetActive(false);
        }
    }
}
