/*
 * Models ranking entries stored in Firebase Realtime Database. FirebaseRankingData holds one
 * player's entry. It is read from a dictionary or a DataSnapshot through FirebaseDatabaseHelper,
 * and written back as either a full entry for today's board or a slim one for yesterday's.
 * FirebaseRankingDatas is a list of entries that sortRanking orders by fish size and numbers, with
 * tied sizes sharing a rank; its other members look up, trim or copy entries. FirebaseRanking
 * pairs such a list with a database timestamp.
 */
using System.Collections.Generic;
using System.Linq;
using Firebase.Database;

public class FirebaseRankingData
{
    /// <summary>
    /// Short keys used as child names in the database; the constructors and both make methods must
    /// agree on them.
    /// </summary>
    public const string PROFILE_URL = "pu";
    public const string COUNTRY_CODE = "cc";
    public const string USER_LEVEL = "lv";
    public const string USER_ID = "ud";
    public const string FISH_ID = "fd";
    public const string FISH_SIZE = "fs";
    public const string UUID = "uu";
    public const string RANKING = "ra";
    public const string RECEIVED = "rv";

    private int m_ranking;
    private string m_profileUrl;
    private string m_countryCode;
    private string m_userId;
    private string m_uuid = string.Empty;
    private int m_userLevel;
    private int m_fishId;
    private int m_fishSize;
    private int m_received;

    /// <summary>
    /// received is not set here and keeps its default of zero.
    /// </summary>
    public FirebaseRankingData()
    {
        profileUrl = string.Empty;
        countryCode = string.Empty;
        userLevel = 0;
        userId = string.Empty;
        fishId = 0;
        fishSize = 0;
        uuid = string.Empty;
        ranking = 0;
    }

    /// <summary>
    /// Reads each field by its key through FirebaseDatabaseHelper.
    /// </summary>
    public FirebaseRankingData(Dictionary<string, object> values)
    {
        profileUrl = FirebaseDatabaseHelper.parseString(values, PROFILE_URL);
        countryCode = FirebaseDatabaseHelper.parseString(values, COUNTRY_CODE);
        userLevel = FirebaseDatabaseHelper.parseInt(values, USER_LEVEL);
        userId = FirebaseDatabaseHelper.parseString(values, USER_ID);
        fishId = FirebaseDatabaseHelper.parseInt(values, FISH_ID);
        fishSize = FirebaseDatabaseHelper.parseInt(values, FISH_SIZE);
        uuid = FirebaseDatabaseHelper.parseString(values, UUID);
        received = FirebaseDatabaseHelper.parseInt(values, RECEIVED);
        ranking = 0; // 순위도출 처리를 사후에 진행한다.
    }

    /// <summary>
    /// Same field mapping as the dictionary constructor, read from the snapshot instead.
    /// </summary>
    public FirebaseRankingData(DataSnapshot snapshot)
    {
        profileUrl = FirebaseDatabaseHelper.parseString(snapshot, PROFILE_URL);
        countryCode = FirebaseDatabaseHelper.parseString(snapshot, COUNTRY_CODE);
        userLevel = FirebaseDatabaseHelper.parseInt(snapshot, USER_LEVEL);
        userId = FirebaseDatabaseHelper.parseString(snapshot, USER_ID);
        fishId = FirebaseDatabaseHelper.parseInt(snapshot, FISH_ID);
        fishSize = FirebaseDatabaseHelper.parseInt(snapshot, FISH_SIZE);
        uuid = FirebaseDatabaseHelper.parseString(snapshot, UUID);
        received = FirebaseDatabaseHelper.parseInt(snapshot, RECEIVED);
        ranking = 0; // 순위도출 처리를 사후에 진행한다.
    }

    /// <summary>
    /// Virtual so FirebaseMyRankingData can supply live values from AppController.
    /// </summary>
    public virtual string profileUrl
    {
        get
        {
            return m_profileUrl;
        }
        set
        {
            m_profileUrl = value;
        }
    }

    public virtual string countryCode
    {
        get
        {
            return m_countryCode;
        }
        set
        {
            m_countryCode = value;
        }
    }

    public virtual string userId 
    {
        get
        {
            return m_userId;
        }
        set
        {
            m_userId = value;
        }
    }

    public string uuid
    {
        get
        {
            return m_uuid;
        }
        set
        {
            m_uuid = value;
        }
    }

    public int ranking
    {
        get
        {
            return m_ranking;
        }
        set
        {
            m_ranking = value;
        }
    }

    public int fishId
    {
        get
        {
            return m_fishId;
        }
        set
        {
            m_fishId = value;
        }
    }

    public int fishSize
    {
        get
        {
            return m_fishSize;
        }

        set
        {
            m_fishSize = value;
        }
    }

    public int userLevel
    {
        get
        {
            return m_userLevel;
        }
        set
        {
            m_userLevel = value;
        }
    }

    public int received
    {
        get
        {
            return m_received;
        }
        set
        {
            m_received = value;
        }
    }

    /// <summary>
    /// Full entry for today's board; ranking and received are left out.
    /// </summary>
    public Dictionary<string, object> makeTodayServerData()
    {
        return new Dictionary<string, object>
        {
            { PROFILE_URL, profileUrl },
            { COUNTRY_CODE, countryCode },
            { USER_LEVEL, userLevel },
            { USER_ID, userId },
            { FISH_ID, fishId },
            { FISH_SIZE, fishSize },
            { UUID, uuid },
        };
    }

    /// <summary>
    /// Yesterday's entry carries only fish size, uuid and received.
    /// </summary>
    public Dictionary<string, object> makeYdaServerData()
    {
        return new Dictionary<string, object>
        {
            { FISH_SIZE, fishSize },
            { UUID, uuid },
            { RECEIVED, received }
        };
    }

    /// <summary>
    /// Reads through the properties, so copying a FirebaseMyRankingData yields a plain entry
    /// holding the AppController values of that moment.
    /// </summary>
    public FirebaseRankingData copy()
    {
        return new FirebaseRankingData
        {
            profileUrl = profileUrl,
            countryCode = countryCode,
            userLevel = userLevel,
            userId = userId,
            fishId = fishId,
            fishSize = fishSize,
            uuid = uuid,
            ranking = ranking,
            received = received
        };
    }

    public string toString()
    {
        // Reads the backing fields rather than the properties, so for FirebaseMyRankingData the
        // name printed is the stored value, not the AppController one.
        return string.Format("name {0}, fishSize {1}, uuid {2}", m_userId, m_fishSize, m_uuid);
    }
}

public class FirebaseRankingDatas
{
    private List<FirebaseRankingData> m_datas = new List<FirebaseRankingData>();

    public int dataCount
    {
        get
        {
            return m_datas.Count;
        }
    }

    /// <summary>
    /// Returns the list's struct enumerator; changing the list while enumerating makes MoveNext
    /// throw.
    /// </summary>
    public List<FirebaseRankingData>.Enumerator getDataEnumerator()
    {
        return m_datas.GetEnumerator();
    }

    public void add(Dictionary<string, object> values)
    {
        FirebaseRankingData data = new FirebaseRankingData(values);
        add(data);
    }

    public void add(DataSnapshot snapshot)
    {
        FirebaseRankingData data = new FirebaseRankingData(snapshot);
        add(data);
    }

    public void add(FirebaseRankingData data)
    {
        CDebug.logFormat("add ranking {0}", data.toString());
        m_datas.Add(data);
    }

    /// <summary>
    /// Removes only the first entry with a matching uuid; nothing happens when none matches.
    /// </summary>
    public void remove(string uuid)
    {
        for (int i = 0; i < m_datas.Count; ++i)
        {
            if (m_datas[i].uuid == uuid)
            {
                m_datas.RemoveAt(i);
                break;
            }
        }
    }

    /// <summary>
    /// Dense ranking by descending fish size: sizes 50, 50, 40, 30 get ranks 1, 1, 2, 3.
    /// OrderByDescending is stable, so tied entries keep their insertion order. The sorted copy
    /// replaces the list, so firstData afterwards returns the largest fish.
    /// </summary>
    public void sortRanking()
    {
        List<FirebaseRankingData> dataList = m_datas.OrderByDescending(d => d.fishSize).ToList<FirebaseRankingData>();
        int rankIndex = 0;
        // Starts below any non-negative size, so the first entry always opens rank 1.
        int prevFishSize = -1;
        foreach (FirebaseRankingData data in dataList)
        {
            // 이전 데이터와 크기가 같다면 동일 순위이다.
            if (prevFishSize != data.fishSize)
            {
                rankIndex++;
            }
            data.ranking = rankIndex;
            prevFishSize = data.fishSize;
        }
        m_datas = dataList;
    }

    /// <summary>
    /// Returns the first entry with the uuid, or null.
    /// </summary>
    public FirebaseRankingData findData(string uuid)
    {
        return m_datas.Where(data => data.uuid == uuid).FirstOrDefault<FirebaseRankingData>();
    }

    public FirebaseRankingData firstData()
    {
        if (m_datas.Count == 0)
        {
            return null;
        }

        return m_datas[0];
    }

    /// <summary>
    /// After sortRanking this is the smallest fish; it is null on an empty list.
    /// </summary>
    public FirebaseRankingData lastData()
    {
        if (m_datas.Count == 0)
        {
            return null;
        }
        return m_datas[m_datas.Count - 1];
    }

    public void clear()
    {
        m_datas.Clear();
    }

    /// <summary>
    /// Copies entries whose rank is at most receiveMinRanking: with limit 3 and ranks 1, 1, 2, 3, 4
    /// the result holds four copies. Entries never sorted have rank 0 and always qualify. The new
    /// list keeps this list's order and is not re-sorted.
    /// </summary>
    public FirebaseRankingDatas makeYdaRankingDatas(int receiveMinRanking)
    {
        FirebaseRankingDatas datas = new FirebaseRankingDatas();
        foreach(FirebaseRankingData data in m_datas)
        {
            if (data.ranking <= receiveMinRanking)
            {
                datas.add(data.copy());
            }
        }
        return datas;
    }
}

/// <summary>
/// Pairs one ranking list with a database timestamp; both start empty.
/// </summary>
public class FirebaseRanking
{
    private FirebaseRankingDatas m_datas = new FirebaseRankingDatas();
    private FirebaseDatabaseTimeStamp m_ts = FirebaseDatabaseTimeStamp.empty();

    public FirebaseDatabaseTimeStamp ts
    {
        get
        {
            return m_ts;
        }
        set
        {
            m_ts = value;
        }
    }

    public FirebaseRankingDatas datas
    {
        get
        {
            return m_datas;
        }
        set
        {
            m_datas = value;
        }
    }
}
