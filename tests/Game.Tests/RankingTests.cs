/*
 * Tests the daily fishing ranking kept in Firebase through FirebaseDatabaseManager. Database
 * callbacks run on the thread pool, so each test waits with Until, which sleeps and pumps frames.
 * Add posts one row, GetRanking reloads the boards, and TodayStartedDaysAgo backdates the today
 * board so the next load rolls it over. The database is cleared in the constructor, before
 * StartGame, so every test starts from an empty board.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Firebase.Database;
using UnityEngine;
using Xunit;

public class RankingTests : GameTest
{
    readonly FirebaseDatabaseManager m_manager;

    public RankingTests()
    {
        // Clearing before StartGame means the game's first read already sees an empty database.
        FirebaseDatabase.DefaultInstance.Clear();
        StartGame();
        m_manager = SA_Singleton<FirebaseDatabaseManager>.Instance;
    }

    /// <summary>
    /// Frames run until the condition holds: the database answers on the thread pool.
    /// </summary>
    static void Until(Func<bool> condition)
    {
        // The loop waits at most 400 rounds of 5 ms each plus one frame before the final assertion
        // fails.
        for (int i = 0; i < 400 && !condition(); i++)
        {
            System.Threading.Thread.Sleep(5);
            PlayerLoop.Frame();
        }
        Assert.True(condition());
    }

    void Add(string uuid, int fishSize)
    {
        bool done = false;
        m_manager.addTodayRanking(new FirebaseRankingData(new Dictionary<string, object>
            { { "pu", "" }, { "cc", "kr" }, { "lv", 5 }, { "ud", "Id_" + uuid }, { "fd", 3 }, { "fs", fishSize }, { "uu", uuid } }), ok => done = true);
        Until(() => done);
    }

    void GetRanking()
    {
        bool done = false;
        m_manager.getRanking(true, ok => done = true);
        Until(() => done);
    }

    /// <summary>
    /// This writes the today board's start time in Unix milliseconds, moved the given number of
    /// days into the past.
    /// </summary>
    static void TodayStartedDaysAgo(int days) =>
        FirebaseDatabase.DefaultInstance.RootReference.Child("real/today/ts").SetValueAsync(DateTimeOffset.UtcNow.AddDays(-days).ToUnixTimeMilliseconds());

    [Fact]
    public void TodaysBoardRanksTheRowsBySize()
    {
        GetRanking();
        Add("a", 300);
        Add("b", 900);
        Add("a", 500);
        // The same uuid added three times keeps a single row, so two players give a count of 2.
        Add("a", 400);
        Assert.Equal(2, m_manager.todayRanking.datas.dataCount);

        GetRanking();

        var rows = new List<FirebaseRankingData>();
        var e = m_manager.todayRanking.datas.getDataEnumerator();
        while (e.MoveNext())
            rows.Add(e.Current);
        // Player a keeps its best of 500, even though 400 arrived later. The rows are ranked by
        // size, largest first.
        Assert.Equal(new[] { ("b", 1, 900), ("a", 2, 500) }, rows.Select(r => (r.uuid, r.ranking, r.fishSize)));
    }

    [Fact]
    public void TheRolloverMovesTheTopRowsToYesterdayAndARewardIsOfferedToMyRow()
    {
        GetRanking();
        Add(m_manager.myRankingData.uuid, 700);
        Add("b", 900);
        // A start two days ago makes the next load move today's rows to yesterday. The player's
        // 700 then ranks second behind 900, which earns a reward.
        TodayStartedDaysAgo(2);

        GetRanking();

        Assert.Equal(0, m_manager.todayRanking.datas.dataCount);
        Assert.Equal(2, m_manager.getYdaMyRanking());
        Assert.True(m_manager.isYdaRankingReward());
    }

    [Fact]
    public void TheLobbyButtonOpensTheBoardWhoseRewardPanelPaysOnce()
    {
        Add(m_manager.myRankingData.uuid, 700);
        TodayStartedDaysAgo(2);
        var button = new GameObject("UIFirebaseRankingLobbyButton");
        button.SetActive(false);
        Resources.FillBlanks(button.AddComponent<UIFirebaseRankingLobbyButton>());
        button.SetActive(true);
        PlayerLoop.Frame();

        button.GetComponent<UIFirebaseRankingLobbyButton>().onClick();
        UIFirebaseRankingController popup = Top<UIFirebaseRankingController>();
        UIFirebaseRankingReward reward = popup.GetComponentInChildren<UIFirebaseRankingReward>(true);
        // The reward panel turns on only after the backdated board has been loaded, so the test
        // waits for it.
        Until(() => reward.gameObject.activeSelf);
        Assert.Equal("X 50", reward.transform.Find("m_rewardValue").GetComponent<UILabel>().text);

        reward.onReward();
        // The reward of 50 takes cash from the starting 10 to 60. The panel then closes, the
        // entrance shows, and a reload reports no reward left.
        Until(() => AppController.Instance.Cash == 60);
        Assert.False(reward.gameObject.activeSelf);
        Assert.True(popup.transform.Find("m_entrance").gameObject.activeSelf);
        GetRanking();
        Assert.False(m_manager.isYdaRankingReward());
    }

    [Fact]
    public void AWorkersSmallerCatchOnAFullBoardKeepsTheLargerRowAndIsNotAdded()
    {
        // Fifty rows fill the board, with "me" already holding 5000.
        var rows = Enumerable.Range(0, 50).Select(i => new Dictionary<string, object> { { "uu", i == 0 ? "me" : "u" + i }, { "fs", i == 0 ? 5000 : 1000 + i } }).ToList();
        FirebaseDatabase.DefaultInstance.RootReference.Child("today/ranking").SetValueAsync(rows);
        var worker = new GameObject("T_0").AddComponent<FirebaseDatabaseTestWorker>();
        // The worker's own thread is stopped, so only this test's call touches the board.
        worker.stopThread();
        worker.initialize(1);

        bool? added = null;
        // A catch of 3000 is smaller than the stored 5000, so the callback reports false and the
        // 5000 row stays.
        worker.addTodayRanking(new FirebaseRankingData(new Dictionary<string, object> { { "uu", "me" }, { "fs", 3000 } }), ok => added = ok);
        Until(() => added != null);

        Assert.False(added);
        var stored = (List<object>)FirebaseDatabase.DefaultInstance.RootReference.Child("today/ranking").GetValueAsync().Result.Value;
        Assert.Equal(5000L, stored.Cast<Dictionary<string, object>>().Single(r => (string)r["uu"] == "me")["fs"]);
    }

    [Fact]
    public void AFailedRewardClaimLetsThePlayerTapAgain()
    {
        var panel = new GameObject("UIFirebaseRankingReward");
        panel.SetActive(false);
        Resources.FillBlanks(panel.AddComponent<UIFirebaseRankingReward>());
        panel.SetActive(true);

        // No rollover has happened, so the claim fails and the panel re-enables its button so the
        // player can tap again.
        panel.GetComponent<UIFirebaseRankingReward>().onReward();

        Until(() => panel.transform.Find("m_button").GetComponent<UIButton>().isEnabled);
    }

    [Fact]
    public void TheTestScreensAddRowsAndTheirWorkersStop()
    {
        var screen = new GameObject("FirebaseDatabaseTest");
        screen.SetActive(false);
        var test = screen.AddComponent<FirebaseDatabaseTest>();
        Resources.FillBlanks(test);
        screen.SetActive(true);
        PlayerLoop.Frame();
        GetRanking();

        test.onAddTodayRanking();
        // Every wait reloads the board, because the added row shows only after GetRanking.
        Until(() => { GetRanking(); return m_manager.todayRanking.datas.dataCount == 1; });

        var threads = new GameObject("FirebaseDatabaseTestThread");
        threads.SetActive(false);
        var thread = threads.AddComponent<FirebaseDatabaseTestThread>();
        Resources.FillBlanks(thread);
        threads.SetActive(true);
        // Two workers are started from the input field. Once they have written rows, onAbort stops
        // them and removes them after a frame.
        threads.transform.Find("m_workCount").GetComponent<UnityEngine.UI.InputField>().text = "2";
        thread.onStart();
        Until(() => FirebaseDatabase.DefaultInstance.RootReference.Child("today/ranking").GetValueAsync().Result.ChildrenCount > 1);
        thread.onAbort();
        PlayerLoop.Frame();
        Assert.Empty(threads.GetComponentsInChildren<FirebaseDatabaseTestWorker>());
    }
}
