/*
 * Keeps the local player's own ranking entry. Its identity fields are read live from AppController
 * instead of from the stored values, and uuid comes from the device identifier. initialize
 * restores fish, level and two server timestamps from PlayerPrefs. set and clear only change
 * memory and raise a dirty flag; update writes everything to PlayerPrefs when that flag is up, so
 * update must be called regularly for changes to persist. ranking is never saved.
 */
using UnityEngine;

public class FirebaseMyRankingData : FirebaseRankingData
{
    private const string PREFS_FISH_ID = "RankingFishId";
    private const string PREFS_FISH_SIZE = "RankingFishSize";
    private const string PREFS_USER_LEVEL = "RankingUserLevel";
    private const string PREFS_SERVER_CLIENT_TS = "RankingServerClientTS";
    /// <summary>
    /// The two timestamps are stored as strings because PlayerPrefs has no 64-bit integer setter;
    /// initialize parses them back with Convert.ToInt64, and missing keys fall back to zero.
    /// </summary>
    private const string PREFS_SERVER_CLIENT_TIME_DIFF = "ServerClientTimeDiff";

    /// <summary>
    /// Raised by set and clear, and lowered by update.
    /// </summary>
    private bool m_needSavePrefs;
    private long m_serverClientTS;
    private long m_serverClientTimeDiff;

    /// <summary>
    /// Only the getter is overridden, so values written through the inherited setter, including by
    /// the base constructor, are stored but never returned here.
    /// </summary>
    public override string profileUrl
    {
        get
        {
            return SingletonMonoBehaviour<AppController>.Instance.PFImg;
        }
    }

    public override string countryCode
    {
        get
        {
            return SingletonMonoBehaviour<AppController>.Instance.pluginCountryCode;
        }
    }

    public override string userId
    {
        get
        {
            return SingletonMonoBehaviour<AppController>.Instance.PFName;
        }
    }

    public long serverClientTS
    {
        get
        {
            return m_serverClientTS;
        }
    }

    public long serverClientTimeDiff
    {
        get
        {
            return m_serverClientTimeDiff;
        }
    }

    public void initialize()
    {
        uuid = SystemInfo.deviceUniqueIdentifier;
        fishId = PlayerPrefs.GetInt(PREFS_FISH_ID, 0);
        fishSize = PlayerPrefs.GetInt(PREFS_FISH_SIZE, 0);
        userLevel = PlayerPrefs.GetInt(PREFS_USER_LEVEL, 0);
        m_serverClientTS = System.Convert.ToInt64(PlayerPrefs.GetString(PREFS_SERVER_CLIENT_TS, "0"));
        m_serverClientTimeDiff = System.Convert.ToInt64(PlayerPrefs.GetString(PREFS_SERVER_CLIENT_TIME_DIFF, "0"));
    }

    /// <summary>
    /// Changes memory only; the narrowing casts keep the low 32 bits of each long, so values beyond
    /// int range wrap.
    /// </summary>
    public void set(long _fishId, long _fishSize, long _userLevel, long _serverClientTS, long _serverClientTimeDiff)
    {
        // 새로 획득한 물고기 정보를 최신화해준다.
        fishId = (int)_fishId;
        fishSize = (int)_fishSize;
        userLevel = (int)_userLevel;
        m_serverClientTS = _serverClientTS;
        m_serverClientTimeDiff = _serverClientTimeDiff;
        m_needSavePrefs = true;
    }

    public void clear()
    {
        userLevel = 0;
        fishId = 0;
        fishSize = 0;
        // ranking is reset too, although it is not one of the saved keys.
        ranking = 0;
        m_serverClientTS = 0L;
        m_serverClientTimeDiff = 0L;
        m_needSavePrefs = true;
    }

    public void update()
    {
        /// @note PlayerPrefs에 데이터 저장 관련 주석
        /// - PlayerPrefs에 잦은 쓰기를 유발하면, 디스크에 대한 I/O로 인해 병목이 발생한다.
        ///   이를 개선하기 위해 랭킹 데이터가 변경될 때마다, PlayerPrefs에 데이터를 저장하지 않고,
        ///   PlayerPrefs에 데이터를 저장해야 한다는 마킹 처리만 해두고, update 호출 시에 데이터를 PlayerPrefs에
        ///   저장해준다.
        if (m_needSavePrefs)
        {
            // The flag is lowered before saving, so one save covers every change made since the
            // last update.
            m_needSavePrefs = false;
            savePlayerPrefs();
        }
    }

    private void savePlayerPrefs()
    {
        PlayerPrefs.SetInt(PREFS_FISH_ID, fishId);
        PlayerPrefs.SetInt(PREFS_FISH_SIZE, fishSize);
        PlayerPrefs.SetInt(PREFS_USER_LEVEL, userLevel);
        PlayerPrefs.SetString(PREFS_SERVER_CLIENT_TS, m_serverClientTS.ToString());
        PlayerPrefs.SetString(PREFS_SERVER_CLIENT_TIME_DIFF, m_serverClientTimeDiff.ToString());
        // Save writes pending PlayerPrefs changes to disk now rather than waiting for the
        // application to exit.
        PlayerPrefs.Save();
    }
}
