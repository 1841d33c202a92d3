/*
 * Drives a Firebase database test screen: each public on* method is a UI handler that forwards to
 * the shared FirebaseDatabaseManager singleton, which Start initializes. The add-ranking handlers
 * build a FirebaseRankingData from a dictionary filled by the private getters. Each getter reads
 * its InputField and, when that field is empty, falls back to a fixed or random value, so a record
 * can be sent with no input at all.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class FirebaseDatabaseTest : MonoBehaviour {
    [SerializeField] private InputField m_todayProfileUrl = null;
    [SerializeField] private InputField m_todaycountryCode = null;
    [SerializeField] private InputField m_todayLevel = null;
    [SerializeField] private InputField m_todayUserId = null;
    [SerializeField] private InputField m_todayFishId = null;
    [SerializeField] private InputField m_todayFishSize = null;
    [SerializeField] private InputField m_todayUuid = null;
    [SerializeField] private InputField m_receiveUuid = null;
    [SerializeField] private InputField m_fakeTestFishSize = null;

    private void Start() {
        // Initializes the manager instance that every handler below calls into.
        SA_Singleton<FirebaseDatabaseManager>.Instance.initialize();
    }

    public void onGetServerTimeStamp() {
        SA_Singleton<FirebaseDatabaseManager>.Instance.testGetServerTimeStamp();
    }

    public void onGetRanking() {
        SA_Singleton<FirebaseDatabaseManager>.Instance.getRanking(true, null);
    }

    public void onGetTodayTimeStamp() {
        SA_Singleton<FirebaseDatabaseManager>.Instance.getTodayTimeStamp(null);
    }

    public void onSetTodayTimeStamp() {
        SA_Singleton<FirebaseDatabaseManager>.Instance.testSetTodayTimeStamp(null);
    }

    public void onSetYdaRanking() {
        SA_Singleton<FirebaseDatabaseManager>.Instance.testSetYdaRanking();
    }

    public void onGetFakeRanking() {
        // An empty field sends 0, while non-numeric text makes Convert.ToInt32 throw a
        // FormatException.
        int fish_size = 0;
        if (!string.IsNullOrEmpty(m_fakeTestFishSize.text)) {
            fish_size = Convert.ToInt32(m_fakeTestFishSize.text);
        }

        SA_Singleton<FirebaseDatabaseManager>.Instance.testGetFakeRanking(fish_size);
    }

    public void onAddTodayRanking() {
        // Each getter is called once per press, so empty fields get new random values every time.
        // For example, an empty level field gives a level in 1..99 and an empty fish-id field
        // gives a fish id in 1..199.
        var ranking_data = new FirebaseRankingData(new System.Collections.Generic.Dictionary<string, object> {
            { "pu", getTodayProfileUrl() },
            { "cc", getTodayCountryCode() },
            { "lv", getTodayLevel() },
            { "ud", getTodayUserId() },
            { "fd", getTodayFishId() },
            { "fs", getTodayFishSize() },
            { "uu", getTodayUuid() }
        });

        SA_Singleton<FirebaseDatabaseManager>.Instance.addTodayRanking(ranking_data, null);
    }

    public void onAddMyTodayRanking() {
        // These values are read once into locals so that the record sent and the values later
        // stored in myRankingData match. Calling the getters again in the callback would draw new
        // random numbers.
        var today_fish_id = getTodayFishId();
        var today_fish_size = getTodayFishSize();
        var today_user_level = getTodayLevel();

        // Unlike onAddTodayRanking, the uu entry here is this device's unique identifier rather
        // than the uuid field.
        var ranking_data = new FirebaseRankingData(new System.Collections.Generic.Dictionary<string, object> {
            { "pu", getTodayProfileUrl() },
            { "cc", getTodayCountryCode() },
            { "lv", today_user_level },
            { "ud", getTodayUserId() },
            { "fd", today_fish_id },
            { "fs", today_fish_size },
            { "uu", SystemInfo.deviceUniqueIdentifier }
        });

        SA_Singleton<FirebaseDatabaseManager>.Instance.addTodayRanking(ranking_data, (isSuccess) => {
            // Stores the captured fish id, size and level, with both trailing long arguments as
            // 0L, when the add call reports back.
            SA_Singleton<FirebaseDatabaseManager>.Instance.myRankingData.set(today_fish_id, today_fish_size, today_user_level, 0L, 0L);
        });
    }

    public void onReceiveReward() {
        var uuid = m_receiveUuid.text;
        // Nothing is sent when the uuid field is empty, and this handler has no fallback value.
        if (string.IsNullOrEmpty(uuid)) {
            return;
        }

        SA_Singleton<FirebaseDatabaseManager>.Instance.testSetReceiveReward(uuid);
    }

    private string getTodayProfileUrl() {
        var profile_url = m_todayProfileUrl.text;
        if (string.IsNullOrEmpty(profile_url)) {
            profile_url = "https://test";
        }
        return profile_url;
    }

    private string getTodayCountryCode() {
        var country_code = m_todaycountryCode.text;
        if (string.IsNullOrEmpty(country_code)) {
            country_code = "kr";
        }
        return country_code;
    }

    private int getTodayLevel() {
        int level = 0;
        if (string.IsNullOrEmpty(m_todayLevel.text)) {
            // Random.Range with int arguments excludes the upper bound, so the level is 1 to 99.
            level = UnityEngine.Random.Range(1, 100);
        } else {
            level = Convert.ToInt32(m_todayLevel.text);
        }
        return level;
    }

    private string getTodayUserId() {
        var user_id = m_todayUserId.text;
        if (string.IsNullOrEmpty(user_id)) {
            // The upper bound is exclusive, so ids run from Id_100 to Id_199.
            user_id = "Id_" + UnityEngine.Random.Range(100, 200);
        }
        return user_id;
    }

    private int getTodayFishId() {
        int fish_id = 0;
        if (string.IsNullOrEmpty(m_todayFishId.text)) {
            fish_id = UnityEngine.Random.Range(1, 200);
        } else {
            fish_id = Convert.ToInt32(m_todayFishId.text);
        }
        return fish_id;
    }

    private int getTodayFishSize() {
        int fish_size = 0;
        if (!string.IsNullOrEmpty(m_todayFishSize.text)) {
            fish_size = Convert.ToInt32(m_todayFishSize.text);
        }
        // An empty field and an explicit 0 both lead to a random size from 100 to 199999, so this
        // getter never returns 0.
        if (fish_size == 0) {
            fish_size = UnityEngine.Random.Range(100, 200000);
        }
        return fish_size;
    }

    private string getTodayUuid() {
        var uuid = m_todayUuid.text;
        if (string.IsNullOrEmpty(uuid)) {
            // Uses the same pattern as the user id, giving Uuid_100 to Uuid_199.
            uuid = "Uuid_" + UnityEngine.Random.Range(100, 200);
        }
        return uuid;
    }

    public void onResetTodayRanking() {
        SA_Singleton<FirebaseDatabaseManager>.Instance.resetTodayRanking(null);
    }
}
