/*
 * Keeps a daily leaderboard in Firebase Realtime Database under the real/ paths. It reads and
 * writes server timestamps, today's ranking list and yesterday's ranking list, and rolls today
 * into yesterday once the daily reset time has passed. Each public flow first writes and reads
 * back the server timestamp, then reads today's timestamp; this fills m_s_ts, m_todayRanking.ts
 * and the server-to-device clock offset that every reset check uses. Shared lists are changed
 * through RunTransaction, and results travel back through chained Action<bool> callbacks, where
 * each step runs the next only on success and otherwise passes false up. initialize must run
 * first, because the reward count and the list capacity are loaded there.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using Firebase.Database;
using UnityEngine;
using UnityEngine.UI;

/*
 * Firebase Database 사용 데이타 절정
 *
 * 컬렉션 경로 : 값
 *      현재 서버시간 : real/s_ts
 *      오늘 랭킹ts : real/today/ts
 *           각 ud에 대한 fs(fishSize), uu(uuid))
 *      오늘 랭킹 : real/today/ranking
 *      어제 랭킹 : real/yda/ranking
 */
public class FirebaseDatabaseManager : SA_Singleton<FirebaseDatabaseManager>
{
    /// <summary>
    /// Starts empty with both values zero; getServerTimeStampAsync replaces it, and its c_ts feeds
    /// getServerResetTime and the timestamp stored with the local player record.
    /// </summary>
    FirebaseDatabaseTimeStamp m_s_ts = FirebaseDatabaseTimeStamp.empty(); // Firebase 서버시간과 기기의 시간은 다르므로 기기의 시간을 역으로 구해야 한다. s_ts - UTC도 가능
    /// <summary>
    /// Today's list and timestamp as last read or written; a ts.c_ts of 0 means no today timestamp
    /// is known, and isNeedResetRanking then never asks for a rollover.
    /// </summary>
    FirebaseRanking m_todayRanking = new FirebaseRanking();
    FirebaseMyRankingData m_myRankingData = new FirebaseMyRankingData();
    /// <summary>
    /// Filled either by reading YDA_RANKING or, during a rollover, by deriving it from today's
    /// list.
    /// </summary>
    FirebaseRanking m_ydaRanking = new FirebaseRanking();
    FirebaseDatabaseHelper m_helper = new FirebaseDatabaseHelper();

    [SerializeField] int m_testServerResetHour = 0;
    [SerializeField] int m_testServerResetMinute;

    /// <summary>
    /// Device-clock ticks (DateTime.Now) before which a non-immediate getRanking is refused; 0
    /// means no cooldown has been set yet.
    /// </summary>
    long m_getRankingCoolTime = 0;
    /// <summary>
    /// Passed to makeYdaRankingDatas when yesterday's list is built during a rollover.
    /// </summary>
    int m_rewardCount = 0;
    /// <summary>
    /// Capacity of today's server list: once it holds this many entries, a newcomer can only
    /// replace the entry with the smallest fishSize.
    /// </summary>
    int m_displayMaxRank = 0;
    /// <summary>
    /// Device time minus server time in whole seconds, recomputed after every timestamp read;
    /// adding it to a server-clock time gives the same moment on the device clock.
    /// </summary>
    long m_serverClientTimeDiff = 0;

    class Path
    {
        /// <summary>
        /// Today and yesterday each keep a ranking list and a ts value under their own node.
        /// </summary>
        public const string SERVER_TS = "real/s_ts";
        public const string TODAY_TS = "real/today/ts";
        public const string TODAY_RANKING = "real/today/ranking";
        public const string YDA_RANKING = "real/yda/ranking";
        public const string YDA_TS = "real/yda/ts";
    }

#region Quick Funcs
    /// <summary>
    /// The daily rollover falls at 03:00 on the clock derived from the server timestamp.
    /// </summary>
    const int REAL_SERVER_RESET_HOUR = 3;
    const int REAL_SERVER_RESET_MINUTE = 0;

    public FirebaseRanking todayRanking { get { return m_todayRanking; } }
    public FirebaseMyRankingData myRankingData { get { return m_myRankingData; } }
#endregion

    int getServerResetHour()
    {
        return REAL_SERVER_RESET_HOUR;
    }

    int getServerResetMinute()
    {
        return REAL_SERVER_RESET_MINUTE;
    }

    void Update()
    {
        // Lets the local player record advance once per frame.
        m_myRankingData.update();
    }

    public void initialize()
    {
        // Must run before any ranking request: it prepares the helper and the local player record,
        // then loads the reward count and the display cap from TableManager.
        m_helper.initialize();
        m_myRankingData.initialize();

        m_rewardCount = SingletonMonoBehaviour<TableManager>.Instance.getRankingRewardCount();

        setDisplayMaxRank();
    }

    void setDisplayMaxRank()
    {
        var table = SingletonMonoBehaviour<TableManager>.Instance.getRanking();
        m_displayMaxRank = table.DisplayMaxRank;
    }

    /// <summary>
    /// 최초 한번호출 해야 한다.
    /// </summary>
    public void getRanking(bool isImmediately, Action<bool> callback)
    {
        // Refreshes both timestamps, then reads today's list and then yesterday's list. If the
        // reset time has passed, it instead rolls today into yesterday, which clears today and
        // rewrites its ts. The callback gets true only if the last step of whichever chain ran
        // succeeded.
        CDebug.log("getTodayRanking");

        // isImmediately skips the cooldown; otherwise a call made within TodayRequestCoolTime
        // seconds of the last request returns false without touching the database.
        if( !isImmediately && isCoolTime(m_getRankingCoolTime))
        {
            callback?.Invoke(false);
            return;
        }

        // The cooldown restarts before the request is sent, so even a failed request blocks
        // further non-immediate calls until it expires.
        setGetRankingCoolTime();

        getServerAndTodayTimeStampAsync((bool isSuccess) =>
        {
            // 오늘 랭킹 서버시간 오늘 랭킹ts
            if( isSuccess)
            {
                getTodayRankingAsync((bool isTodaySuccess) =>
                {
                    if( isTodaySuccess)
                    {
                        // 어제 랭킹을 갱신할 시간인가
                        if( isNeedResetRanking() == true)
                        {
                            // setMyRanking is skipped on the rollover path because
                            // resetTodayRankingAsync clears the local player record.
                            setYdaRanking(callback);
                        }
                        // 어제 랭킹을 갱신할 필요가 없는 경우
                        else
                        {
                            // The rank comes from the freshly read list, or from an estimate if
                            // the player is not in it.
                            setMyRanking();
                            getYdaRanking(callback);
                        }
                    }
                    // 오늘 랭킹 없는 경우
                    else
                    {
                        // A missing or unreadable today list still loads yesterday's list, and the
                        // callback reports that result.
                        getYdaRanking(callback);
                    }
                });
            }
            else
            {
                callback?.Invoke(false);
            }
        });
    }

    /// <summary>
    /// Reads yesterday's list and then yesterday's ts. It reports false if the list read fails;
    /// otherwise getYdaTimeStampAsync reports true even when the ts is missing.
    /// </summary>
    void getYdaRanking(Action<bool> callback)
    {
        CDebug.log("getYdaRanking");

        // 어제 랭킹은 가져온다.
        getYdaRankingAsync((bool isSuccess) =>
        {
            if( isSuccess)
            {
                getYdaTimeStampAsync((bool isTsSuccess) =>
                {
                    callback?.Invoke(isTsSuccess);
                });
            }
            else
            {
                callback?.Invoke(false);
            }
        });
    }

    // 어제 랭킹 설정
    void setYdaRanking(Action<bool> callback)
    {
        // Rollover chain: copy today's list into yesterday's path, stamp yesterday's ts with
        // today's server ts, then reset today's list and ts. Any failing step ends the chain with
        // false.
        CDebug.log("setYdaRanking");

        setYdaRankingAsync((bool isSuccess) =>
        {
            // 어제 서버시간 = 오늘 서버시간
            // 어제 Ts = 오늘 Ts
            if( isSuccess)
            {
                // Yesterday's ts takes today's s_ts, so yesterday's list keeps the timestamp of
                // the day it was collected on.
                setYdaTimeStampAsync(m_todayRanking.ts.s_ts, (bool isTsSuccess) =>
                {
                    callback?.Invoke(isTsSuccess);
                });
            }
            else
            {
                callback?.Invoke(false);
            }
        });
    }

    void setYdaRankingAsync(Action<bool> callback)
    {
        // Builds yesterday's list locally from today's list and the reward count, then overwrites
        // the whole YDA_RANKING node with it in a single transaction.
        CDebug.log("setYdaRankingAsync");

        // Computed outside the transaction handler, so repeated handler runs always write the same
        // list.
        m_ydaRanking.datas = m_todayRanking.datas.makeYdaRankingDatas(m_rewardCount);

        var reference = m_helper.reference;
        reference.Child(Path.YDA_RANKING).RunTransaction(mutableData =>
         {
             try
             {
                 var leaders = mutableData.Value as List<object>;
                 if (leaders == null)
                 {
                     leaders = new List<object>();
                 }
                 else
                 {
                    // 기존꺼 삭제
                     leaders.Clear();
                 }

                 var iter = m_ydaRanking.datas.getDataEnumerator();
                 while (iter.MoveNext() == true)
                 {
                     var data = iter.Current;
                     leaders.Add(data.makeYdaServerData());
                 }

                 // The node is replaced even when it started null, so yesterday's ranking is
                 // always rewritten in full.
                 mutableData.Value = leaders;
             }
             catch (Exception e)
             {
                 // Exceptions are only logged; the handler still returns Success with whatever
                 // mutableData holds at that point.
                 CDebug.error(e.ToString());
             }

             return TransactionResult.Success(mutableData);

         }).ContinueWith(task =>
         {
             m_helper.logTask(task);
             // Success requires a task that is completed, not faulted and not cancelled; the
             // callback runs from the task continuation.
             callback?.Invoke(task.IsCompleted && !task.IsFaulted && !task.IsCanceled ? true : false);
         });
    }

    // 오늘 랭킹은 초기화만 한다. 어제 랭킹은 계산해서 어제 랭킹을 만들어준다.
    public void resetTodayRanking(Action<bool> callback)
    {
        // Clears today's list on the server, writes a fresh today ts, and reads it back into
        // m_todayRanking.ts so the next reset check starts from the new day.
        CDebug.log("resetTodayRanking");

        resetTodayRankingAsync((bool isSuccess) =>
        {
            if( isSuccess == true)
            {
                setTodayTimeStampAsync((bool isTsSuccess) =>
                {
                    if (isTsSuccess == true)
                    {
                        getTodayTimeStamp(callback);
                    }
                    else
                    {
                        callback?.Invoke(false);
                    }
                });
            }
            else
            {
                callback?.Invoke(false);
            }
        });
    }

    public void addTodayMyRanking(int fishId, int fishSize, int userLevel, System.Action<bool> callback)
    {
        // Submits a catch after refreshing the timestamps. If the reset time has passed, today's
        // list is first read and rolled into yesterday, so the new catch lands in the fresh day's
        // list.
        getServerAndTodayTimeStampAsync((bool isSuccess) =>
        {
            // 오늘 랭킹 서버시간 오늘 랭킹ts
            if (isSuccess)
            {
                // 어제 랭킹을 갱신할 시간인가
                if (isNeedResetRanking() == true)
                {
                    getTodayRankingAsync((bool isTodaySuccess) =>
                    {
                        if (isTodaySuccess)
                        {
                            setYdaRanking((bool isYdaSuccess) =>
                           {
                               if (isYdaSuccess == true)
                               {
                                    addTodayMyRankingAsync(fishId, fishSize, userLevel, callback);
                               }
                               else
                               {
                                   callback?.Invoke(false);
                               }
                           });
                        }
                        else
                        {
                            callback?.Invoke(false);
                        }
                    });
                }
                else
                {
                    addTodayMyRankingAsync(fishId, fishSize, userLevel, callback);
                }
            }
            else
            {
                callback?.Invoke(false);
            }
        });
    }

    void addTodayMyRankingAsync(int fishId, int fishSize, int userLevel, System.Action<bool> callback)
    {
        // Sending a copy leaves m_myRankingData untouched if the transaction fails or is aborted.
        FirebaseRankingData rankingData = m_myRankingData.copy();
        rankingData.fishId = fishId;
        rankingData.fishSize = fishSize;
        rankingData.userLevel = userLevel;

        addTodayRanking(rankingData, (bool isSuccess) =>
        {
            if( isSuccess == true)
            {
                // The local record takes the new values only after the server accepts them. It is
                // stamped with the server ticks read at the start of addTodayMyRanking, which
                // checkClearMyRankingData later measures against.
                m_myRankingData.set(fishId, fishSize, userLevel, m_s_ts.c_ts, m_serverClientTimeDiff);
                setMyRanking();

                getYdaRanking(callback);
            }
            else
            {
                callback?.Invoke(isSuccess);
            }
        });
    }

    public void addTodayRanking(FirebaseRankingData rankingData, Action<bool> callback)
    {
        // On success, the local today list is replaced by the list the transaction wrote, then
        // sorted.
        CDebug.logFormat("addTodayRanking {0}", rankingData.toString());

        addTodayRankingAsync(rankingData, (FirebaseRankingDatas rankingDatas) =>
        {
            if (rankingDatas != null)
                setTodayRankingData(rankingDatas);
            callback?.Invoke(rankingDatas != null ? true : false);
        });
    }
    
    void addTodayRankingAsync(FirebaseRankingData rankingData, Action<FirebaseRankingDatas> callback)
    {
        // Transaction on TODAY_RANKING that inserts or improves one player's entry, keyed by uuid.
        // The handler may run more than once, and rankingDatas keeps the list from the last run.
        CDebug.log("addTodayRankingAsync");

        FirebaseRankingDatas rankingDatas = null;

        var reference = m_helper.reference;
        reference.Child(Path.TODAY_RANKING).RunTransaction(mutableData =>
         {
             try
             {
                 var leaders = mutableData.Value as List<object>;
                 if( leaders == null)
                 {
                     leaders = new List<object>();
                 }

                 // Full list: an existing entry is replaced only by a larger fishSize, otherwise
                 // the transaction aborts. A newcomer replaces the smallest entry only when
                 // strictly larger; otherwise the list is written back unchanged and the call
                 // still succeeds. Example: cap 3 with sizes 50, 30 and 40; a newcomer with 35
                 // replaces the 30, while a newcomer with 30 changes nothing.
                 if(mutableData.ChildrenCount >= m_displayMaxRank) // 등록 유저가 표시 최대 인원 이상이라면
                 {
                     int minIndex;
                     int myIndex;
                     int minFishSize;
                     findMinFishSize(leaders, rankingData.uuid, out minIndex, out minFishSize, out myIndex);

                     if(0 <= myIndex)
                     {
                         // 이전 회수보다 게임점수가 높을 때만...
                         if (parseFishSize(leaders[myIndex] as Dictionary<string, object>) < rankingData.fishSize)
                         {
                             CDebug.log("fishSize 교체");
                             // The whole entry is rebuilt here, while the below-cap path updates
                             // only fd and fs.
                             leaders[myIndex] = rankingData.makeTodayServerData();
                         }
                         // 낮으면 기록 갱신하지 않는다.
                         else
                         {
                             // An equal fishSize also aborts, which leaves the stored list as it
                             // was.
                             return TransactionResult.Abort();
                         }
                     }
                     else if( minFishSize < rankingData.fishSize ) // 최소값과 바꿔준다.
                     {
                         CDebug.log("꼴등 데이타를 교체");
                         CDebug.logFormat("꼴등 데이타 {0}", toString(leaders[minIndex] as Dictionary<string, object>));

                         leaders[minIndex] = rankingData.makeTodayServerData(); 
                     }
                 }
                 else 
                 {
                     // Below the cap, an existing entry keeps its other fields and a new uuid is
                     // appended.
                     var data = findData(leaders, rankingData.uuid);
                     if( data != null)
                     {
                         var fishSize = parseFishSize(data);
                         if( fishSize < rankingData.fishSize)
                         {
                             data["fd"] = rankingData.fishId;
                             data["fs"] = rankingData.fishSize;
                         }
                         else
                         {
                             return TransactionResult.Abort();
                         }

                     }
                     else
                     {
                         leaders.Add(rankingData.makeTodayServerData());
                     }
                 }

                 mutableData.Value = leaders;

                 // Parsed from the list being written, so the caller gets the result of this run
                 // without another read.
                 rankingDatas = parseRanking(leaders);

             }
             catch ( Exception e)
             {
                 CDebug.error( e.ToString());
             }

             return TransactionResult.Success(mutableData);

         }).ContinueWith( task =>
         {
             m_helper.logTask(task);

             // Callers treat a null list as failure.
             if( callback != null)
             {
                 if( task.IsCompleted && !task.IsFaulted && !task.IsCanceled)
                 {
                     callback( rankingDatas);
                 }
                 else
                 {
                     callback( null);
                 }
             }
         });
    }

    public void getTodayTimeStamp(Action<bool> callback)
    {
        // Reads today's ts, and creates it on the server if none exists.
        CDebug.log("getTodayTimeStamp");

        getTodayTimeStampAsync((bool isSuccess) =>
        {
            callback?.Invoke(isSuccess);
        });
    }

    void getServerTimeStampAsync(Action<bool> callback)
    {
        // Writes a server timestamp to SERVER_TS and reads it back, so m_s_ts reflects the current
        // server time. A read value of 0 counts as failure, and on success the clock offset is
        // recomputed.
        CDebug.log("getServerTimeStampAsync");

        setServerTimeStampAsync(( bool isSuccess) =>
        {
            if(isSuccess)
            {
                getTimeStampAsync(Path.SERVER_TS, (FirebaseDatabaseTimeStamp ts) =>
                {  
                    // empty() carries s_ts 0, which marks a failed or missing read.
                    if (ts.s_ts == 0)
                    {
                        callback?.Invoke(false);
                        return;
                    }

                    m_s_ts = ts;
                    setServerClientTimeDiff();
                    callback?.Invoke(true);
                });
            }
            else
            {
                callback(false);
            }
        });
    }

    void setServerTimeStampAsync(Action<bool> callback)
    {
        CDebug.log("setServerTimeStampAsync");
        m_helper.setTimeStampAsync(Path.SERVER_TS, callback);
    }

    void getTodayTimeStampAsync(Action<bool> callback)
    {
        // Reads today's ts into m_todayRanking.ts. When none exists (s_ts 0), it writes one and
        // reports the write result, and the local ts stays zero until the next read.
        CDebug.log("getTodayTimeStamp");

        getTimeStampAsync(Path.TODAY_TS, (FirebaseDatabaseTimeStamp ts) =>
        {
            m_todayRanking.ts = ts;
            // Recomputed from m_s_ts, which this read does not change.
            setServerClientTimeDiff();
            CDebug.logFormat("getTodayTimeStamp {0}", ts.c_dt.ToString());

            // 오늘 시간이 다르게 해줘야 랭킹 오늘 그리고 어제 랭킹이 갱신된다.
            // 설정되지 않은 경우만 설정하도록하자.
            // 최초 데이타 Ts 그런데 오늘 랭킹이 아직 없다면 db 생성이 한번인가 일어나지 않기 때문에 모든 경로에 접근되지 않을 수 있으므로 ts가 0이라면 0이라면 설정해준다.
            if ( ts.s_ts == 0)
            {
                setTodayTimeStampAsync((bool isSuccess) =>
                {
                    callback?.Invoke(isSuccess);
                });
            }
            else
            {
                callback?.Invoke(true);
            }
        });
    }

    void setTodayTimeStampAsync(Action<bool> callback)
    {
        CDebug.log("setTodayTimeStampAsync");
        m_helper.setTimeStampAsync(Path.TODAY_TS, callback);
    }

    void getServerAndTodayTimeStampAsync(Action<bool> callback)
    {
        // Server time first, then today's ts; the second read is skipped if the first fails.
        getServerTimeStampAsync((bool isSuccess) =>
        {
            if (isSuccess)
            {
                getTodayTimeStampAsync((bool isTsSuccess) =>
                {
                    callback?.Invoke(isTsSuccess);
                });
            }
            else
            {
                callback?.Invoke(false);
            }
        });
    }

    void setYdaTimeStampAsync(long ts, Action<bool> callback)
    {
        // Writes the given server ts to YDA_TS, then copies today's ts locally and continues into
        // resetTodayRanking, whose result reaches the callback.
        CDebug.log("setYdaTimeStampAsync");

        m_helper.setTimeStampAsync(Path.YDA_TS, ts, (bool isSuccess) =>
        {
            if (isSuccess)
            {
                // Copied before the reset, so later changes to today's ts leave yesterday's
                // untouched.
                m_ydaRanking.ts = m_todayRanking.ts.copy();
                resetTodayRanking(callback);
            }
            else
            {
                callback?.Invoke(false);
            }
        });
    }

    void getYdaTimeStampAsync(Action<bool> callback)
    {
        CDebug.log("getYdaTimeStampAsync");

        getTimeStampAsync(Path.YDA_TS, (FirebaseDatabaseTimeStamp ts) =>
        {
            m_ydaRanking.ts = ts;
            callback?.Invoke(true);
        });
    }

    void getTodayRankingAsync(Action<bool> callback)
    {
        CDebug.log("getTodayRankingAsync");

        // A null list from the helper signals failure; on success the local today list is replaced
        // and sorted.
        m_helper.getRankingAsync(Path.TODAY_RANKING, (FirebaseRankingDatas todayRankingDatas) =>
        {
            if( todayRankingDatas != null)
            {
                setTodayRankingData(todayRankingDatas);
                callback?.Invoke(true);    
            }
            else
            { 
                callback?.Invoke(false);
            }
        });
    }
    
    void getYdaRankingAsync(Action<bool> callback)
    {
        CDebug.log("getYdaRankingAsync");

        // Same pattern as the today read, but against YDA_RANKING.
        m_helper.getRankingAsync(Path.YDA_RANKING, (FirebaseRankingDatas ydaRankingData) =>
        {
            if (ydaRankingData != null)
            {
                setYdaRankingData(ydaRankingData);
                callback?.Invoke(true);
            }
            else
            {
                callback?.Invoke(false);
            }
        });
    }

    void resetTodayRankingAsync(Action<bool> callback)
    {
        // Transaction that empties today's list; when the node is null nothing is written and the
        // transaction still succeeds. On success the local today list and the player record are
        // cleared, and the request cooldown restarts.
        CDebug.log("resetTodayRankingAsync");

        var reference = m_helper.reference;
        reference.Child(Path.TODAY_RANKING).RunTransaction(mutableData =>
        {
            try
            {
                var leaders = mutableData.Value as List<object>;

                // 로컬에서 전부 지워주자
                if ( leaders != null)
                {
                    leaders.Clear();
                    mutableData.Value = leaders;
                }
            }
            catch (Exception e)
            {
                CDebug.error(e.ToString());
            }

            return TransactionResult.Success(mutableData);

        }).ContinueWith(task =>
        {
            m_helper.logTask(task);
            if (callback != null)
            {
                if (task.IsCompleted && !task.IsFaulted && !task.IsCanceled)
                {
                    m_todayRanking.datas.clear();
                    m_myRankingData.clear();
                    setGetRankingCoolTime();
                    callback(true);
                }
                else
                {
                    callback(false);
                }
            }
        });
    }

    void getTimeStampAsync(string path, Action<FirebaseDatabaseTimeStamp> callback)
    {
        // Reads one timestamp node: s_ts is the stored value, and c_ts is the ticks of
        // m_helper.stsToUtc(s_ts). Faults and null values both produce empty(), so callers test
        // s_ts == 0.
        var reference = m_helper.reference;
        reference.Child(path).GetValueAsync().ContinueWith((Task<DataSnapshot> task) =>
        {
            if (task.IsFaulted)
            {
                CDebug.log("IsFaulted");
                callback(FirebaseDatabaseTimeStamp.empty());
            }
            else if (task.IsCompleted)
            {
                DataSnapshot dataSnapshot = task.Result;

                // 결과가 없으면 IsCompleted해도 null
                if (dataSnapshot.Value == null)
                {
                    CDebug.log("value is null");
                    callback(FirebaseDatabaseTimeStamp.empty());
                }
                else
                {
                    Int64 s_ts = (Int64)dataSnapshot.Value;
                    DateTime dateTime = m_helper.stsToUtc(s_ts);
                    CDebug.logFormat("serverTimeStamp {0}, utc {1}", s_ts, dateTime.ToString());

                    FirebaseDatabaseTimeStamp ts = new FirebaseDatabaseTimeStamp(s_ts, dateTime.Ticks);
                    callback( ts);
                }
            }
        });
    }

    int parseFishSize(Dictionary<string, object> values)
    {
        // Reads the fs field of a server entry as an int through the helper.
        return FirebaseDatabaseHelper.parseInt(values, "fs");
    }

    string parseUserId(Dictionary<string, object> values)
    {
        return FirebaseDatabaseHelper.parseString(values, "ud");
    }

    string parseUUID(Dictionary<string, object> values)
    {
        return FirebaseDatabaseHelper.parseString(values, "uu");
    }

    // 없으면 null
    Dictionary<string, object> findData(List<object> leaders, string uuid)
    {
        // Linear scan that returns the first entry whose uu equals uuid, or null if there is none.
        Dictionary<string, object> data = null;

        foreach (var item in leaders)
        {
            var values = item as Dictionary<string, object>;
            if (parseUUID(values) == uuid)
            {
                data = values;
                break;
            }
        }
        return data;
    }

    void findMinFishSize(List<object> leaders, string uuid, out int minIndex, out int minFishSize, out int myIndex)
    {
        // One pass finds the smallest fishSize with its index (the first index wins on ties) and
        // the first index whose uu equals uuid, or -1 if there is none. Example: sizes 50, 30, 30
        // with the uuid at index 0 give minIndex 1, minFishSize 30 and myIndex 0. On an empty list
        // minIndex stays -1 and minFishSize stays int.MaxValue.
        minIndex = -1;
        myIndex = -1;
        minFishSize = int.MaxValue;
        for (int i = 0; i < leaders.Count; ++i)
        {
            var values = leaders[i] as Dictionary<string, object>;
            var fishSize = parseFishSize(values);
            if( fishSize < minFishSize)
            {
                minFishSize = fishSize;
                minIndex = i;
            }

            if( 0 > myIndex && parseUUID(values) == uuid)
            {
                myIndex = i;
            }
        }

        CDebug.logFormat("findMinFishSize minIndex {0}, minFishSize {1}, myIndex {2}", minIndex, minFishSize, myIndex);
    }

    string toString(Dictionary<string, object> data)
    {
        string userId = parseUserId(data);
        int fishSize = parseFishSize(data);
        string uuid = parseUUID(data);

        return String.Format("userId {0}, fishSize {1}, uuid {2}", userId, fishSize, uuid);
    }

    FirebaseRankingDatas parseRanking(List<object> leaders)
    {
        // Wraps each server entry in list order; sorting happens later, in setTodayRankingData.
        FirebaseRankingDatas datas = new FirebaseRankingDatas();

        foreach (var item in leaders)
        {
            var values = item as Dictionary<string, object>;
            datas.add(values);
        }
        return datas;
    }

    bool isCoolTime(long tick)
    {
        // Tick 0 means no cooldown; otherwise this returns true while the stored device time is
        // still in the future.
        if (tick == 0)
            return false;

        DateTime cDt = new DateTime(tick);
        DateTime dt = DateTime.Now;

        return cDt > dt ? true : false;
    }

    void setGetRankingCoolTime()
    {
        var table = SingletonMonoBehaviour<TableManager>.Instance.getRanking();
        // The cooldown ends TodayRequestCoolTime seconds from now, on the device clock.
        DateTime dt = DateTime.Now.AddSeconds(table.TodayRequestCoolTime);
        m_getRankingCoolTime = dt.Ticks;
    }

    // 소스 100% 재활용한다.
    long getServerResetTime()
    {
        return getServerResetTime(m_s_ts.c_ts);
    }

    /// <summary>
    /// Returns the next 03:00 at or after c_ts, in ticks on the same clock as c_ts. Example: 02:30
    /// gives 03:00 the same day, 04:00 gives 03:00 the next day, and exactly 03:00 gives itself.
    /// </summary>
    long getServerResetTime(long c_ts)
    {
        // 오늘 count ts 값이 0이면 0을 리턴하므로 외부에선 반드시 0 체크를 해야 한다.
        if (c_ts == 0)
            return 0;

        DateTime currentDt = new DateTime(c_ts);
        DateTime resetDt = new DateTime(currentDt.Year, currentDt.Month, currentDt.Day, getServerResetHour(), getServerResetMinute(), 0);

        if (resetDt < currentDt)
        {
            resetDt = resetDt.AddDays(1);
        }

        return resetDt.Ticks;
    }

    public long getClientResetTime()
    {
        // Next reset after the current server time, moved onto the device clock by the offset.
        long serverResetTimeTicks = getServerResetTime();
        DateTime clientResetTime = new DateTime(serverResetTimeTicks).AddSeconds(m_serverClientTimeDiff);
        return clientResetTime.Ticks;
    }

    /// <summary>
    /// True once the device clock has passed the first reset after today's ts was written. Example:
    /// today's ts is 02:50 and the offset is +5 s, so the reset falls at 03:00:05 device time and
    /// any later Now needs a rollover.
    /// </summary>
    bool isNeedResetRanking()
    {
        // 현재 시간이 타임리셋 시간을 지났는가?
        if( m_todayRanking.ts.c_ts == 0)
            return false;

        long serverResetTimeTicks = getServerResetTime(m_todayRanking.ts.c_ts);
        DateTime dt = new DateTime(serverResetTimeTicks);
        DateTime clientResetTime = dt.AddSeconds(m_serverClientTimeDiff);
        if (clientResetTime < System.DateTime.Now)
        {
            return true;
        }

        return false;
    }

    public void checkClearMyRankingData()
    {
        // 정보가 있는 경우에만 리셋 청크
        if( m_myRankingData.fishSize == 0)
        {
            return ;
        }

        // Measures against the timestamp and offset saved with the local record rather than the
        // current ones, so a record from an earlier day is cleared after its own reset has passed.
        long serverResetTimeTicks = getServerResetTime(m_myRankingData.serverClientTS);
        DateTime dt = new DateTime(serverResetTimeTicks);
        DateTime clientResetTime = dt.AddSeconds(m_myRankingData.serverClientTimeDiff);
        if (clientResetTime < System.DateTime.Now)
        {
            m_myRankingData.clear();
        }
    }

    /// <summary>
    /// Null clears the existing list; otherwise the new list object replaces the old one and is
    /// sorted in place.
    /// </summary>
    void setTodayRankingData(FirebaseRankingDatas datas)
    {
        if( datas == null)
        {
            m_todayRanking.datas.clear();
        }
        else
        {
            m_todayRanking.datas = datas;
            m_todayRanking.datas.sortRanking();
        }
    }

    void setYdaRankingData(FirebaseRankingDatas datas)
    {
        if (datas == null)
        {
            m_ydaRanking.datas.clear();
        }
        else
        {
            m_ydaRanking.datas = datas;
            m_ydaRanking.datas.sortRanking();
        }
    }

    /// <summary>
    /// 오늘 랭킹에 의해서 자신의 랭킹을 설정한다.
    /// </summary>
    void setMyRanking()
    {
        // Takes the values and rank from today's list when the player is in it; otherwise keeps
        // the local values and estimates a rank.
        FirebaseRankingData data = m_todayRanking.datas.findData(m_myRankingData.uuid);
        if (data == null)
        {
            m_myRankingData.ranking = getFakeRanking(m_myRankingData.fishSize);
        }
        else
        {
            m_myRankingData.set(data.fishId, data.fishSize, data.userLevel, m_s_ts.c_ts, m_serverClientTimeDiff);
            m_myRankingData.ranking = data.ranking;
        }
    }

    /// <summary>
    /// Estimates a rank below the last listed entry from the average size step. Example: first 100
    /// and last 40 at rank 10 with 10 entries give a gap of 60 and an average of 6; size 20 is 20/6
    /// = 3 steps down, giving rank 13. A size at or above the last entry still gets at least last
    /// rank + 1. Returns 0 for a non-positive size or an empty list.
    /// </summary>
    int getFakeRanking(int fishSize)
    {
        if (0 >= fishSize)
        {
            return 0;
        }

        FirebaseRankingData firstData = m_todayRanking.datas.firstData();
        FirebaseRankingData lastData = m_todayRanking.datas.lastData();
        int fakeRanking = 0;
        if (firstData != null && lastData != null)
        {
            CDebug.logFormat("last fishSize {0}, first fishSize {1}", lastData.fishSize, firstData.fishSize);
            CDebug.logFormat("data count {0}", m_todayRanking.datas.dataCount);

            int diffFirstLastFishSize = firstData.fishSize - lastData.fishSize;
            // Integer division, so a gap smaller than the entry count gives 0, and the rank falls
            // to last rank + 1.
            int averageFishSize = diffFirstLastFishSize / m_todayRanking.datas.dataCount;
            CDebug.logFormat("diffFirstLastFishSize {0}", diffFirstLastFishSize);
            CDebug.logFormat("averageFishSize {0}", averageFishSize);

            if (0 < averageFishSize)
            {
                int diffLastMyFishSize = lastData.fishSize - fishSize;
                int plusRanking = diffLastMyFishSize / averageFishSize;
                plusRanking = Math.Max(plusRanking, 1);
                fakeRanking = lastData.ranking + plusRanking;

                CDebug.logFormat("diffLastMyFishSize {0}", diffLastMyFishSize);
                CDebug.logFormat("plusRanking {0}", plusRanking);
            }
            else
            {
                fakeRanking = lastData.ranking + 1;
            }

        }
        return fakeRanking;
    }

    /// <summary>
    /// 어제 나의 랭킹
    /// 0: 랭킹에 들어있지 않음
    /// 1~: 어제순위
    /// </summary>
    public int getYdaMyRanking()
    {
        FirebaseRankingData data = m_ydaRanking.datas.findData(m_myRankingData.uuid);
        if ( data == null)
            return 0;

        return data.ranking;
    }

    public bool isYdaRankingReward()
    {
        // True only when the player has an entry in yesterday's list whose received value is not
        // 1.
        FirebaseRankingData data = m_ydaRanking.datas.findData(m_myRankingData.uuid);
        if (data == null)
            return false;

        if( data.received == 1)
            return false;

        return true;
    }

    public void setRecieveReward(System.Action<bool, int> callback)
    {
        // Claims yesterday's reward. It marks the server entry, then drops it from the local list
        // so that later checks return false; the callback gets the success flag and yesterday's
        // rank, or 0 when nothing was eligible.
        if( isYdaRankingReward() == true)
        {
            int ydaMyRanking = getYdaMyRanking();
            // 어제순위가 존재하는 경우만 보상 처리하자.
            if (0 >= ydaMyRanking)
            {
                callback?.Invoke(false, ydaMyRanking);
            }
            else
            {
                setRecieveRewardAsync(m_myRankingData.uuid, (bool isSuccess) =>
                {
                    if (isSuccess)
                        m_ydaRanking.datas.remove(m_myRankingData.uuid);
                    callback?.Invoke(isSuccess, ydaMyRanking);
                });
            }
        }
        else
        {
            callback?.Invoke(false, 0);
        }
    }

    void setRecieveRewardAsync(string uuid, Action<bool> callback)
    {
        // Transaction on YDA_RANKING that sets rv to 1 on the entry whose uu matches; with no
        // match the list is written back unchanged and the call still succeeds.
        CDebug.log("removeYdaMyRankingAsync");

        var reference = m_helper.reference;
        reference.Child(Path.YDA_RANKING).RunTransaction(mutableData =>
        {
            try
            {
                var leaders = mutableData.Value as List<object>;
                if (leaders == null)
                {
                    leaders = new List<object>();
                }

                var values = findData(leaders, uuid);
                if (values != null)
                {
                    values["rv"] = 1;
                }

                mutableData.Value = leaders;
            }
            catch (Exception e)
            {
                CDebug.error(e.ToString());
            }

            return TransactionResult.Success(mutableData);

        }).ContinueWith(task =>
        {
            m_helper.logTask(task);

            if ( callback != null)
            {
                if (task.IsCompleted && !task.IsFaulted && !task.IsCanceled)
                {
                    callback(true);
                }
                else
                {
                    callback(false);
                }
            }
        });
    }

    void setServerClientTimeDiff()
    {
        // Offset in whole seconds with the fraction truncated. Example: device 10:00:05 against
        // server 10:00:00 gives 5.
        DateTime sDt = m_s_ts.c_dt;
        DateTime cDt = DateTime.Now;
        TimeSpan timeSpan = cDt - sDt;
        m_serverClientTimeDiff =(long)timeSpan.TotalSeconds;
    }

    public void testGetServerTimeStamp()
    {
        // Debug entry point that runs the server-time refresh alone and logs the result.
        CDebug.log("getServerTimeStamp");

        getServerTimeStampAsync((bool isSuccess) =>
        {
            CDebug.logFormat("getServerTimeStamp success {0}", isSuccess);
        });
    }

    public void testSetYdaRanking()
    {
        // Rolls today into yesterday without refreshing the server ts or checking the reset time;
        // the chain accepts a null callback.
        getTodayRankingAsync((bool isTodaySuccess) =>
        {
            if (isTodaySuccess)
            {
                getTodayTimeStamp((bool isSuccess) =>
                {
                    if (isSuccess)
                    {
                        setYdaRanking(null);
                    }
                });
            }
        });
    }

    public void testGetFakeRanking(int fishSize)
    {
        CDebug.logFormat("fishSize {0}", fishSize);

        int fakeRanking = getFakeRanking(fishSize);
        CDebug.logFormat("fakeRanking {0}", fakeRanking);
    }

    public void testSetReceiveReward(string myUuid)
    {
        // Marks the reward for any given uuid on the server, skipping the local checks that
        // setRecieveReward performs.
        setRecieveRewardAsync(myUuid, (bool isSuccess) =>
        {
            if (isSuccess)
            {
                CDebug.log("Success receive reward");
            }
            else
            {
                CDebug.log("Failed receive reward");
            }
        });
    }

    public void testSetTodayTimeStamp(System.Action<bool> callback)
    {
        setTodayTimeStampAsync((bool isSuccess) =>
        {
            callback?.Invoke(isSuccess);
        });
    }
}
