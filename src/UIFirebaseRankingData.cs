/*
 * Displays one ranking entry: rank, profile picture, country flag, level, name, fish name and
 * size. setData shows every widget and fills it from a FirebaseRankingData when the rank is
 * positive, and hides them all otherwise. setData is virtual, so subclasses can extend how an
 * entry is shown.
 */
using UnityEngine;

public class UIFirebaseRankingData : MonoBehaviour
{
	[SerializeField]
	private UILabel m_ranking;
    [SerializeField]
    private UITexture m_profile;
    [SerializeField]
    private UISprite m_countryFlag;
    [SerializeField]
    private UILabel m_userLevel;
    [SerializeField]
    private UILabel m_userId;
    [SerializeField]
    private UILabel m_fishName;
    [SerializeField]
    private UILabel m_fishSize;

    virtual public void setData(FirebaseRankingData data)
    {
        // Rank 0 is the value the constructors leave until sortRanking numbers the list.
        if (0 < data.ranking)
        {
            // 서버로부터 받지 못하여 데이터가 없는 항목은 숨긴다.
            setActive(true);

            setProfile(data.profileUrl);
            setRanking(data.ranking);
            setUserLevel(data.userLevel);
            setUserId(data.userId, data.ranking);
            m_fishSize.text = Util.fishSizeToStandardUnit(data.fishSize);
            setFishName(data.fishId);
            setCountryFlag(data.countryCode);
        }
        else
        {
            setActive(false);
        }
    }

    private void setProfile(string profileUrl)
    {        
        // With an empty URL the profile texture is left as it was.
        if (!string.IsNullOrEmpty(profileUrl))
        {
            CDebug.logFormat("ranking profile url {0}", profileUrl);
            SingletonMonoBehaviour<GameServer>.Instance.DownloadTexture(profileUrl, m_profile);
        }
    }

    private void setRanking(int ranking)
    {
        m_ranking.text = string.Format("{0}", ranking);
        // The top three ranks get the label gradient; tied sizes share a rank, so more than three
        // rows can have it.
        m_ranking.applyGradient = (ranking <= 3) ? true : false;
    }

    private void setUserLevel(int userLevel)
    {
        m_userLevel.text = string.Format("Lv.{0}", userLevel);
    }

    private void setUserId(string userId, int ranking)
    {
        if (string.IsNullOrEmpty(userId))
        {           
            // Entries without a name show as Guest.
            m_userId.text = "Guest";
        }
        else
        {
            m_userId.text = userId;
        }
    }

    private void setFishName(int fishId)
    {
        TBFish fish = SingletonMonoBehaviour<TableManager>.Instance.GetFish(fishId);
        // An unknown fish id leaves the name label unchanged.
        if (fish == null)
        {
            return;
        }
        m_fishName.text = SingletonMonoBehaviour<TableManager>.Instance.GetString(fish.NameCode);
    }

    private void setCountryFlag(string countryCode)
    {
        // The flag sprite name comes from TableManager's mapping of the country code.
        m_countryFlag.spriteName = SingletonMonoBehaviour<TableManager>.Instance.getCountryFlagSpriteName(countryCode);
    }

    public void setActive(bool isActive)
    {
        m_ranking.gameObject.SetActive(isActive);
        m_profile.gameObject.SetActive(isActive);
        m_countryFlag.gameObject.SetActive(isActive);
        m_userLevel.gameObject.SetActive(isActive);
        m_userId.gameObject.SetActive(isActive);
        m_fishName.gameObject.SetActive(isActive);
        m_fishSize.gameObject.SetActive(isActive);
    }
}
