/*
 * Keeps a daily fish-size leaderboard in Firebase Realtime Database, with a today board, a
 * yesterday board, a timestamp node for each, and a server timestamp node used to learn the server
 * clock. getRanking chains asynchronous calls: it has the helper set the server timestamp and
 * reads it back, then reads today's timestamp and board. When the server date differs from today's
 * stamp, it copies today's board to yesterday's, stamps it, clears today's board and restamps it;
 * otherwise it works out my ranking and loads yesterday's board. Board writes run as database
 * transactions whose task continuations report through callbacks, and those callbacks update the
 * local rankings, cooldown tick and server–client offset. initialize starts a background thread
 * that keeps submitting random entries, one at a time.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using Firebase.Database;
using UnityEngine;

public class FirebaseDatabaseTestWorker : MonoBehaviour
{
	Thread     m_thread;
	int        m_threadId;
	/// <summary>
	/// DateTime ticks on the local clock until which getRanking refuses to run; 0 means no cooldown
	/// has been set yet.
	/// </summary>
	long       m_getRankingCoolTime;
	int        m_rewardCount;
	int        m_displayMaxRank;
	/// <summary>
	/// Client clock minus server clock, in whole seconds, set by setServerClientTimeDiff and used
	/// to move server times onto the client clock.
	/// </summary>
	long       m_serverClientTimeDiff;
	/// <summary>
	/// Volatile so the loop in updateThread sees a stop request made from another thread.
	/// </summary>
	volatile bool m_isStop;
	/// <summary>
	/// Latest server timestamp; holds the empty stamp until getRanking receives one.
	/// </summary>
	FirebaseDatabaseTimeStamp m_s_ts = FirebaseDatabaseTimeStamp.empty();
	
	FirebaseRanking     m_todayRanking   = new FirebaseRanking();
	FirebaseMyRankingData m_myRankingData  = new FirebaseMyRankingData();
	FirebaseRanking     m_ydaRanking      = new FirebaseRanking();
	FirebaseDatabaseHelper m_helper       = new FirebaseDatabaseHelper();
	
	
	/// <summary>
	/// Child keys under the helper's database reference; the today and yda keys pair each board
	/// with its own timestamp node.
	/// </summary>
	private class Path {
		public const string SERVER_TS   = "s_ts";
		public const string TODAY_TS    = "today/ts";
		public const string TODAY_RANKING = "today/ranking";
		public const string YDA_RANKING = "yda/ranking";
		public const string YDA_TS      = "yda/ts";
	}
	
	
	public FirebaseRanking todayRanking {
		get { return m_todayRanking; }
	}
	
	public FirebaseMyRankingData myRankingData {
		get { return m_myRankingData; }
	}
	
	/// <summary>
	/// Unity calls this each frame on the main thread, which keeps my ranking data ticking apart
	/// from the worker thread.
	/// </summary>
	private void Update() {
		m_myRankingData.update();
	}
	
	/// <summary>
	/// The helper, reward count and display limit are set before the thread starts, because the
	/// transactions it triggers read m_displayMaxRank.
	/// </summary>
	public void initialize( int id ) {
		m_threadId = id;
		m_helper.initialize();
		m_myRankingData.initialize();
		
		// Passed to makeYdaRankingDatas when today's board is rolled into yesterday's.
		m_rewardCount = 
			SingletonMonoBehaviour
			<TableManager>.Instance.getRankingRewardCount();
		setDisplayMaxRank();
	
		startThread();
	}
	
	void startThread() {
		ThreadStart threadStart = new ThreadStart(updateThread);
		m_thread = new Thread( threadStart );
		// As a background thread it does not keep the process alive on exit.
		m_thread.IsBackground = true;
		m_thread.Start();
	}
	
	public void stopThread() {
		// Only raises the flag; the loop ends at its next check, and a request already sent still
		// completes and runs its callback.
		m_isStop = true;
	}
	
	/// <summary>
	/// isNewOperate lets only one request be in flight at a time: it is cleared before randRun and
	/// set again inside the callback, which runs on the task continuation's thread. Between
	/// requests the loop spins without sleeping, and it counts each completion whether or not it
	/// succeeded.
	/// </summary>
	public void updateThread() {
		int callCount = 0;
		bool isNewOperate = true;
		while( !m_isStop )
		{
			if ( isNewOperate ) {
				Thread.Sleep(100);
				isNewOperate = false;
				// The lambda captures the locals isNewOperate and callCount, so the continuation
				// thread writes the same variables this loop reads.
				randRun( (isSuccess) => {
					isNewOperate = true;
					callCount++;
					Debug.LogFormat("[{0}] Call Count {1}", m_threadId, callCount );
				});
			}
		}
	}
	
	void randRun( Action<bool> callback ) {
		// type is fixed at 2, so each run goes to addRandTodayRanking.
		int type = 2;
		
		Debug.LogFormat("Run {0}, type {1}", m_threadId, type);
		switch( type ) {
		case 2:
			addRandTodayRanking( callback );
			break;
		}
	}
	
	public void addRandTodayRanking( Action<bool> callback ) {
		// Upper bounds of Next are exclusive: fish 1–199, size 100–199999, level 1–98, user number
		// 1–999 and uuid number 1–9999.
		System.Random rand = new System.Random();
		
		int fishId    = rand.Next( 1, 200 );
		int fishSize  = rand.Next( 100, 200000 );
		int userLevel = rand.Next( 1, 99 );
		string userId   = "UserId_" + rand.Next( 1, 1000 );
		string userUUID   = "UUID_" + rand.Next( 1, 10000 );
		// Short keys match what the parse helpers read: "fs" for size, "ud" for user id and "uu"
		// for uuid.
		FirebaseRankingData myData = new FirebaseRankingData( new Dictionary<string, object>() {
			{ "pu", "https://test.com" },
			{ "cc", "kr" },
			{ "lv", userLevel },
			{ "ud", userId },
			{ "fd", fishId },
			{ "fs", fishSize },
			{ "uu", userUUID }
		});
		
		addTodayRanking( myData, (isSuccess) => {
			// Runs on failure as well, and passes 0 for the server time and the offset.
			m_myRankingData.set( fishId, fishSize, userLevel, 0, 0 );
			
			if( null != callback ) callback( isSuccess );
		});
	}
	
	/// <summary>
	/// Picks one random row of yesterday's board and removes its uuid from the server; an empty
	/// board fails at once with no server call.
	/// </summary>
	public void setReceiveReward( Action<bool> callback ) {
		if ( 0 >= m_ydaRanking.datas.dataCount ) {
			if( null != callback ) callback( false );
			return;
		}
		
		System.Random rand = new System.Random();
		int randIndex = rand.Next( 0, m_ydaRanking.datas.dataCount );
		string rewardUUID = string.Empty;
		int currentIndex = 0;
		// The board is walked through its enumerator, counting rows until the random index is
		// reached.
		foreach( FirebaseRankingData data in m_ydaRanking.datas.getDataEnumerator() )
		{
			if ( randIndex == currentIndex ) {
				rewardUUID = data.uuid;
				break;
			}
			currentIndex++;
		}
		
		testSetReceiveReward( rewardUUID, callback );
	}
	
	
	/// <summary>
	/// The display limit is the size at which addTodayRankingAsync stops appending rows and starts
	/// replacing them.
	/// </summary>
	void setDisplayMaxRank() {
		TBRanking tbRanking = SingletonMonoBehaviour<TableManager>.Instance.getRanking();
		m_displayMaxRank = tbRanking.DisplayMaxRank;
	}
	
	//각각시간마다
	//로컬 오늘날짜와 서버시간이 다를시 뿌리기
	//오늘랭크 가져오기, 서버시간의 일이 다르면
	//어제 랭크 세팅하고 오늘 랭크 지우기
	//이후 오늘랭크 가져오기
	public void getRanking( Action<bool> callback ) {
		CDebug.log("getTodayRanking");
		// The cooldown is set before any request goes out, so calls within TodayRequestCoolTime
		// seconds are refused even if the first chain later fails.
		if ( isCoolTime( m_getRankingCoolTime ) ) {
			if( null != callback ) callback( false );
			return;
		}
		setGetRankingCoolTime();
		
		getServerTimeStampAsync( (s_ts) => {
			m_s_ts = s_ts;
			// Runs before the empty check, so the time diff is computed from whatever timestamp
			// came back, including the empty one.
			setServerClientTimeDiff();
			// A zero s_ts is treated as no server time, and the chain stops with failure.
			if ( 0 == s_ts.s_ts ) {
				if( null != callback ) callback( false );
				return;
			}
			
			getTodayTimeStampAsync( (today_ts) => {
				// Stored before the null check, so a failed read leaves the local stamp null.
				m_todayRanking.ts = today_ts;
				if ( null == today_ts ) {
					if( null != callback ) callback( false );
					return;
				}
				
				getTodayRankingAsync( (todayRankingDatas) => {
					setTodayRankingData( todayRankingDatas );
					// The dates are compared. A different date means today's board belongs to an
					// earlier day and must be rolled into yesterday's board before use.
					if( s_ts.s_dt.Date == today_ts.s_dt.Date ) {
						setMyRanking();
						// Same day: today's board stands, and the chain ends by loading
						// yesterday's board.
						getYdaRanking( callback );
					} else {
						setYdaRanking( callback );
					}
				});
			});
		});
	}
	
	/// <summary>
	/// Reports true whatever comes back; a null board clears the local yesterday board.
	/// </summary>
	void getYdaRanking( Action<bool> callback ) {
		CDebug.log("getYdaRanking");
		getYdaRankingAsync((ydaRankingData) => {
			setYdaRankingData( ydaRankingData );
			getYdaTimeStampAsync( (yda_ts) => {
				m_ydaRanking.ts = yda_ts;
				if( null != callback ) callback( true );
			});
		});
	}
	
	/// <summary>
	/// Three steps run in order, each only after the previous one succeeded: write yesterday's
	/// board, stamp it with today's s_ts, then clear today's board. A failure stops the chain, and
	/// the steps already written stay on the server.
	/// </summary>
	void setYdaRanking( Action<bool> callback ) {
		CDebug.log("setYdaRanking");
		setYdaRankingAsync( (isSuccess) => {
			if( isSuccess ) {
				setYdaTimeStampAsync( m_todayRanking.ts.s_ts, (isTsSuccess) => {
					if( isTsSuccess ) {
						// A copy, so later changes to today's stamp do not alter yesterday's.
						m_ydaRanking.ts = m_todayRanking.ts.copy();
						
						resetTodayRanking( callback );
					} else {
						if( null != callback ) callback( false );
					}
				});
				
			} else {
				if( null != callback ) callback( false );
			}
		});
	}
	
	void setYdaRankingAsync( Action<bool> callback ) {
		CDebug.log("setYdaRankingAsync");
		// The local yesterday board is built from today's board using the reward count before the
		// transaction runs; the transaction then writes it out.
		m_ydaRanking.datas = m_todayRanking.datas.makeYdaRankingDatas(m_rewardCount);
		m_helper.reference.Child( Path.YDA_RANKING )
			.RunTransaction( (MutableData mutableData) => {
				try {
					// Whatever list the server holds is replaced in full by the rows of the local
					// yesterday board.
					List<object> leaders = mutableData.Value as List<object>;
					if (leaders == null) {
						leaders = new List<object>();
					} else {
						leaders.Clear();
					}
					
					foreach( FirebaseRankingData data in m_ydaRanking.datas.getDataEnumerator() )
					{
						leaders.Add( data.makeYdaServerData() );
					}
					
					// Set the modified list back as the value of the MutableData
					mutableData.Value = leaders;
				} catch (Exception e) {
					// The error is logged, and the transaction still returns Success with whatever
					// mutableData holds.
					CDebug.error( e.ToString() );
				}
				return TransactionResult.Success(mutableData);
			}).ContinueWith( task => {
				m_helper.logTask( task );
				// IsCompleted is also true for faulted and canceled tasks, so those are ruled out.
				if( null != callback ) callback( task.IsCompleted && !task.IsFaulted && !task.IsCanceled?true:false );
			});
	}
	
	/// <summary>
	/// Clears the server board first, then the local board and my data, restarts the cooldown,
	/// restamps today and rereads the stamp. The final result comes from getTodayTimeStamp, which
	/// always reports true.
	/// </summary>
	public void resetTodayRanking( Action<bool> callback ) {
		CDebug.log("resetTodayRanking");
		resetTodayRankingAsync( (isSuccess) => {
			if( isSuccess ) {
				m_todayRanking.datas.clear();
				m_myRankingData.clear();
				setGetRankingCoolTime();
				setTodayTimeStampAsync( (isTsSuccess) => {
					if( isTsSuccess ) {
						getTodayTimeStamp( callback );
					} else {
						if( null != callback ) callback( false );
					}
				});
			} else {
				if( null != callback ) callback( false );
			}
		});
	}
	
	public void addTodayMyRanking( int fishId, int fishSize, int userLevel, Action<bool> callback ) {
		// The copy keeps my identity fields, such as the uuid; only the catch and level are
		// replaced.
		FirebaseRankingData myData = m_myRankingData.copy();
		myData.fishId = fishId;
		myData.fishSize = fishSize;
		myData.userLevel = userLevel;
		
		addTodayRanking( myData, (isSuccess) => {
			if( isSuccess ) {
				// Local data changes only after the server accepted the entry, and setMyRanking
				// then reads the board addTodayRanking just stored.
				m_myRankingData.set( fishId, fishSize, userLevel, m_s_ts.c_ts, m_serverClientTimeDiff );
				setMyRanking();
			}
			if( null != callback ) callback( isSuccess );
		});
	}
	
	public void addTodayRanking( FirebaseRankingData rankingData, Action<bool> callback ) {
		CDebug.logFormat("addTodayRanking {0}", rankingData.toString() );
		addTodayRankingAsync( rankingData, (rankingDatas) =>{
			if( null != rankingDatas ) setTodayRankingData( rankingDatas );
			// Success means the transaction committed; an aborted or failed one keeps the local board.
			if( null != callback ) callback( null == rankingDatas?false:true );
		});
	}
	
	void addTodayRankingAsync( FirebaseRankingData rankingData, Action<FirebaseRankingDatas> callback ) {
		CDebug.log("addTodayRankingAsync");
		// Filled inside the transaction; it stays null if the transaction aborts, and the caller
		// then reports failure.
		FirebaseRankingDatas rankingDatas = null;
		m_helper.reference.Child( Path.TODAY_RANKING )
			.RunTransaction( (MutableData mutableData) =>{
				try {
					List<object> leaders = mutableData.Value as List<object>;
					if (leaders == null) {
						leaders = new List<object>();
					}
					
					if( m_displayMaxRank <= mutableData.ChildrenCount ) {
						int minIndex;
						int myIndex;
						int minFishSize;
						// Returns the first index with the smallest size and the first index
						// matching the uuid, with -1 for either when there is none.
						findMinFishSize( leaders, rankingData.uuid, out minIndex, out minFishSize, out myIndex );
						//리더 리스트에 내데이타가 포함되어 있으면
						if( 0 <= myIndex ) {
							// My row is replaced only when the new catch beats the one it holds.
							if ( parseFishSize( leaders[myIndex] as Dictionary<string, object> ) < rankingData.fishSize ) {
								CDebug.log("fishSize 교체");
								leaders[myIndex] = rankingData.makeTodayServerData();
							} else {
								//랭킹에 들지 못하는 데이타이므로 처리하지 않는다.
								return TransactionResult.Abort();
							}
						}
						//리더 리스트에 내데이타가 포함되어 있지 않으면
						else {
							//최소 점수보다 크면
							if ( minFishSize < rankingData.fishSize ) {
								CDebug.log("꼴등 데이타를 교체");
								CDebug.logFormat("꼴등 데이타 {0}", toString(leaders[minIndex] as Dictionary<string, object>) );
								leaders[minIndex] = rankingData.makeTodayServerData();
							}
						}
					} else {
						// Board not full: a new uuid is appended. An existing row is raised only
						// by a larger size; an equal or smaller one aborts.
						Dictionary<string,object> myData = findData( leaders, rankingData.uuid );
						if( null == myData ) {
							leaders.Add( rankingData.makeTodayServerData() );
						} else {
							int dataFishSize = parseFishSize( myData );
							if ( dataFishSize < rankingData.fishSize ) {
								// Only fish id and size change, so the row keeps its level and
								// user id.
								myData["fd"] = rankingData.fishId;
								myData["fs"] = rankingData.fishSize;
							} else {
								//랭킹에 들지 못하는 데이타이므로 처리하지 않는다.
								return TransactionResult.Abort();
							}
						}
					}
					
					// Set the modified list back as the value of the MutableData
					mutableData.Value = leaders;
					// The handler can run more than once when the server value changes, and each
					// run overwrites rankingDatas, so the last run's list is what gets reported.
					rankingDatas = parseRanking( leaders );
				} catch (Exception e) {
					CDebug.error( e.ToString() );
				}
				return TransactionResult.Success(mutableData);
			}).ContinueWith( task => {
				m_helper.logTask( task );
				if( null != callback ) {
					if( task.IsCompleted && !task.IsFaulted && !task.IsCanceled ) {
						callback( rankingDatas );
					} else {
						callback( null );
					}
				}
			});
	}

	/// <summary>
	/// Reports true even when the read failed; only the stored stamp shows the result.
	/// </summary>
	public void getTodayTimeStamp( Action<bool> callback ) {
		CDebug.log("getTodayTimeStamp");
		getTodayTimeStampAsync( (ts) => {
			m_todayRanking.ts = ts;
			if( null != ts ) {
				CDebug.logFormat("getTodayTimeStamp {0}", ts.c_dt.ToString() );
			}
			if( null != callback ) callback( true );
		});
	}

	/// <summary>
	/// The server node is written first and then read back, so the value comes from the server
	/// clock; a failed write yields the empty stamp.
	/// </summary>
	void getServerTimeStampAsync( Action<FirebaseDatabaseTimeStamp> callback ) {
		CDebug.log("getServerTimeStampAsync");
		setServerTimeStampAsync( (isSuccess) => {
			if( isSuccess ) {
				getTimeStampAsync( Path.SERVER_TS, callback );
			} else {
				callback( FirebaseDatabaseTimeStamp.empty() );
			}
		});
	}

	void setServerTimeStampAsync( Action<bool> callback ) {
		CDebug.log("setServerTimeStampAsync");
		m_helper.setTimeStampAsync( Path.SERVER_TS, callback );
	}

	void getTodayTimeStampAsync( Action<FirebaseDatabaseTimeStamp> callback ) {
		CDebug.log("getTodayTimeStamp");
		getTimeStampAsync( Path.TODAY_TS, callback );
	}

	void setTodayTimeStampAsync( Action<bool> callback ) {
		CDebug.log("setTodayTimeStampAsync");
		m_helper.setTimeStampAsync( Path.TODAY_TS, callback );
	}

	/// <summary>
	/// Takes an explicit value so yesterday can carry today's stamp.
	/// </summary>
	void setYdaTimeStampAsync( long ts, Action<bool> callback ) {
		CDebug.log("setYdaTimeStampAsync");
		m_helper.setTimeStampAsync( Path.YDA_TS, ts, callback );
	}

	void getYdaTimeStampAsync( Action<FirebaseDatabaseTimeStamp> callback ) {
		CDebug.log("getYdaTimeStampAsync");
		getTimeStampAsync( Path.YDA_TS, callback );
	}
	
//랭킹 db
	void getTodayRankingAsync( Action<FirebaseRankingDatas> callback ) {
		CDebug.log("getTodayRankingAsync");
		m_helper.getRankingAsync( Path.TODAY_RANKING, callback );
	}
	
	void getYdaRankingAsync( Action<FirebaseRankingDatas> callback ) {
		CDebug.log("getYdaRankingAsync");
		m_helper.getRankingAsync( Path.YDA_RANKING, callback );
	}
	
	/// <summary>
	/// With no list on the server there is nothing to clear, and the data is returned unchanged as
	/// a success.
	/// </summary>
	void resetTodayRankingAsync( Action<bool> callback ) {
		CDebug.log("resetTodayRankingAsync");
		m_helper.reference.Child( Path.TODAY_RANKING )
			.RunTransaction( (MutableData mutableData) => {
				try {
					List<object> leaders = mutableData.Value as List<object>;
					if (leaders == null) {
						return TransactionResult.Success(mutableData);
					} 
					
					leaders.Clear();
					// Set the modified list back as the value of the MutableData
					mutableData.Value = leaders;
				} catch (Exception e) {
					CDebug.error( e.ToString() );
				}
				return TransactionResult.Success(mutableData);
			}).ContinueWith( task => {
				m_helper.logTask( task );
				if( null != callback ) {
					if( task.IsCompleted && !task.IsFaulted && !task.IsCanceled ) {
						callback( true );
					} else {
						callback( false );
					}
				}
			});
	}
	
// db 서버 시간 가져오기
	void getTimeStampAsync( string path, Action<FirebaseDatabaseTimeStamp> callback ) {
		// A faulted read or a null value gives the empty stamp; otherwise the helper converts the
		// server value to a UTC DateTime, and both are stored.
		m_helper.reference.Child( path ).GetValueAsync().ContinueWith(task => {
			if (task.IsFaulted) {
				// Handle the error...
				CDebug.log("IsFaulted");
				callback( FirebaseDatabaseTimeStamp.empty() );
			} else if (task.IsCompleted) {
				DataSnapshot snapshot = task.Result;
				if (snapshot.Value == null ) {
					CDebug.log("value is null");
					callback( FirebaseDatabaseTimeStamp.empty() );
				} else {
					// The unboxing cast needs the snapshot value to arrive as a boxed long.
					long ts = (long)snapshot.Value;
					DateTime dt = m_helper.stsToUtc( ts );
					CDebug.logFormat("serverTimeStamp {0}, utc {1}", ts, dt.ToString() );
					
					FirebaseDatabaseTimeStamp firebaseTimeStamp = new FirebaseDatabaseTimeStamp( ts, dt.Ticks );
					callback( firebaseTimeStamp );
				}
			}
		});
	}
	
	int parseFishSize( Dictionary<string, object> values ) {
		return FirebaseDatabaseHelper.parseInt(values, "fs");
	}
	
	string parseUserId( Dictionary<string, object> values ) {
		return FirebaseDatabaseHelper.parseString(values, "ud");
	}
	
	string parseUUID( Dictionary<string, object> values ) {
		return FirebaseDatabaseHelper.parseString(values, "uu");
	}
	
	/// <summary>
	/// Returns the first row whose "uu" equals the uuid, or null.
	/// </summary>
	Dictionary<string,object> findData( List<object> leaders, string uuid ) {
		Dictionary<string,object> myData = null;
		foreach( object lobj in leaders ) {
			Dictionary<string,object> dictionary = lobj as Dictionary<string,object>;
			if( parseUUID( dictionary ) == uuid ) {
				myData = dictionary;
				break;
			}
		}
		return myData;
	}
	
	/// <summary>
	/// Example: with sizes [300,120,120,500] and my uuid at index 3, the result is minIndex 1,
	/// since the strict comparison keeps the first 120, minFishSize 120 and myIndex 3. An empty
	/// list gives -1, int.MaxValue and -1.
	/// </summary>
	void findMinFishSize( List<object> leaders, string uuid, out int minIndex, out int minFishSize, out int myIndex ) {
		minIndex = -1;
		myIndex = -1;
		minFishSize = int.MaxValue;
		
		for ( int i = 0; i < leaders.Count; i++ ) {
			Dictionary<string,object> dictionary = 
				leaders[i] as Dictionary<string, object>;
			Int32 score = parseFishSize( dictionary );
			if ( minFishSize > score ){
				minFishSize = score;
				minIndex = i;
			}
			
			if( 0 > myIndex ) {
				if ( parseUUID(dictionary) == uuid ){
					myIndex = i;
				}
			}
		}
		CDebug.logFormat("findMinFishSize minIndex {0}, minFishSize {1}, myIndex {2}", minIndex, minFishSize, myIndex );

	}
	
	string toString( Dictionary<string,object> data ) {
		string userId = parseUserId( data );
		int score = parseFishSize( data );
		string uuid = parseUUID( data );
		return string.Format("userId {0}, fishSize {1}, uuid {2}", userId, score, uuid);
	}
	
	/// <summary>
	/// The rows are unsorted; setTodayRankingData sorts them when it stores them.
	/// </summary>
	FirebaseRankingDatas parseRanking( List<object> leaders ) {
		FirebaseRankingDatas rankingDatas = new FirebaseRankingDatas();
		foreach( object lobj in leaders ) {
			Dictionary<string,object> dictionary = lobj as Dictionary<string,object>;
			rankingDatas.add( dictionary );
		}

		return rankingDatas;
	}

#region get ranking
//로컬에서 처리하는 것들
	//로컬 명령 가능 유/무
	bool isCoolTime( long tick )
	{
		// Zero means no cooldown. Otherwise it stays true while the stored local-clock tick is
		// still later than now.
		if( tick == 0 ) return false;
		
		DateTime thatTime = new DateTime(tick);
		DateTime nowTime = DateTime.Now;
		if ( thatTime > nowTime ) {
			return true;
		}
		return false;
	}
	
	void setGetRankingCoolTime() {
		TBRanking tbRanking = SingletonMonoBehaviour<TableManager>.Instance.getRanking();
		// Example: a TodayRequestCoolTime of 30 blocks getRanking for 30 seconds after this call.
		DateTime dt = DateTime.Now.AddSeconds( tbRanking.TodayRequestCoolTime );
	    m_getRankingCoolTime = dt.Ticks;
	}
	
	long getServerResetTime() {
		// Returns 0 before any server stamp; otherwise the midnight that begins the day after the
		// server date, in ticks.
		if( 0 == m_s_ts.c_ts ) return 0;
		
		DateTime serverTime = new DateTime( m_s_ts.c_ts );
		DateTime yearMonthDay = new DateTime( serverTime.Year, serverTime.Month, serverTime.Day );
		return yearMonthDay.AddDays(1).Ticks;
	}
	
	public long getClientResetTime() {
		long serverTime = getServerResetTime();
		// Shifts the server reset moment onto the client clock by the stored offset in seconds.
		DateTime dateTime = new DateTime(serverTime).AddSeconds( m_serverClientTimeDiff );
		return dateTime.Ticks;
	}
	
	void setTodayRankingData( FirebaseRankingDatas datas ) {
		// A null result empties the local board instead of replacing it; a non-null one replaces
		// the board and sorts it.
		if ( null == datas ) {
			m_todayRanking.datas.clear();
		}
		else {
			m_todayRanking.datas = datas;
			m_todayRanking.datas.sortRanking();
		}
	}
	
	void setYdaRankingData( FirebaseRankingDatas datas ) {
		if ( null == datas ) {
			m_ydaRanking.datas.clear();
		}
		else {
			m_ydaRanking.datas = datas;
			m_ydaRanking.datas.sortRanking();
		}
	}
	
	//setTodayRankingData 호출 후 해야 함
	void setMyRanking() {
		// Uses the row's own ranking when my uuid is on today's board, and otherwise an estimate
		// from getFakeRanking.
		FirebaseRankingData todayData 
			= m_todayRanking.datas.findData(m_myRankingData.uuid);
		//20 위 안에 없으면
		m_myRankingData.ranking = 0;
		if ( todayData == null ) {
			m_myRankingData.ranking = getFakeRanking( m_myRankingData.fishSize );
		} else {
			m_myRankingData.ranking = todayData.ranking;
		}
	}
	
	int getFakeRanking( int fishSize ) {
		// Example: first row 1000, last row 100 at rank 10, 10 rows: the average step is
		// (1000-100)/10 = 90. Size 10 gives (100-10)/90 = 1 place, so rank 11. A size near or
		// above the last row still gets one place. An average of 0, or a size of 0 or less,
		// returns 0.
		if ( 0 >= fishSize ) return 0;
		FirebaseRankingData firstData = m_todayRanking.datas.firstData();
		FirebaseRankingData lastData = m_todayRanking.datas.lastData();
		//리스트의젤 위와 아래 int 차이 구하고, 리스트 길이로 나누면 되려나
		//리스트 끝 등수에 더 해주고 리턴
		int myRanking = 0;
		if ( null != firstData && null != lastData ) {
			CDebug.logFormat("last fishSize {0}, first fishSize {1}", lastData.fishSize, firstData.fishSize );
			CDebug.logFormat("data count {0}", m_todayRanking.datas.dataCount );
			int diffFirstLastFishSize = firstData.fishSize - lastData.fishSize;
			int averageFishSize = diffFirstLastFishSize / m_todayRanking.datas.dataCount;
			CDebug.logFormat("diffFirstLastFishSize {0}", diffFirstLastFishSize );
			CDebug.logFormat("averageFishSize {0}", averageFishSize );
			//분모가 0이면 안됨
			if ( 0 < averageFishSize ) {
				int diffLastMyFishSize = lastData.fishSize - fishSize;
				int plusRanking = diffLastMyFishSize / averageFishSize;
				plusRanking = Math.Max( plusRanking, 1 );
				myRanking = lastData.ranking + plusRanking;
				CDebug.logFormat("diffLastMyFishSize {0}", diffLastMyFishSize );
				CDebug.logFormat("plusRanking {0}", plusRanking );
			}
		}
		
		return myRanking;
	}
	
	/// <summary>
	/// Returns 0 when my uuid is not on yesterday's board.
	/// </summary>
	public int getYdaMyRanking() {
		FirebaseRankingData todayData 
			= m_ydaRanking.datas.findData(m_myRankingData.uuid);
		if ( todayData == null ) return 0;
		return todayData.ranking;
	}
	
	/// <summary>
	/// Only a positive yesterday ranking is claimed. The callback gets that ranking even when the
	/// server removal fails.
	/// </summary>
	public void setRecieveReward( Action<bool, int> callback ) {
		int myRanking = getYdaMyRanking();
		if ( 0 < myRanking ) {
			removeYdaMyRankingAsync( m_myRankingData.uuid, (isSuccess) => {
				// The local row and my data are cleared only once the server removal succeeded.
				if( isSuccess ) {
					m_ydaRanking.datas.remove( m_myRankingData.uuid );
					m_myRankingData.clear();
				}
				if( null != callback ) callback( isSuccess, myRanking );
			});
		} else {
			if( null != callback ) callback( false, myRanking );
		}
	}
	
	/// <summary>
	/// Removes only the first row matching the uuid; a missing list is written back as an empty
	/// one.
	/// </summary>
	void removeYdaMyRankingAsync( string uuid, Action<bool> callback ) {
		CDebug.log("removeYdaMyRankingAsync");
		m_helper.reference.Child( Path.YDA_RANKING )
			.RunTransaction( (MutableData mutableData) => {
				try {
					List<object> leaders = mutableData.Value as List<object>;
					if (leaders == null) {
						leaders = new List<object>();
					} 
						
					for( int i = 0; i < leaders.Count; i++ ) {
						object lobj = leaders[i];
						Dictionary<string,object> dictionary = 
							lobj as Dictionary<string,object>;
						if ( parseUUID(dictionary) == uuid ){
							leaders.RemoveAt(i);
							break;
						}
					}
					// Set the modified list back as the value of the MutableData
					mutableData.Value = leaders;
				} catch (Exception e) {
					CDebug.error( e.ToString() );
				}
				return TransactionResult.Success(mutableData);
			}).ContinueWith( task => {
				m_helper.logTask( task );
				if( null != callback ) {
					if( task.IsCompleted && !task.IsFaulted && !task.IsCanceled ) {
						callback( true );
					} else {
						callback( false );
					}
				}
			});
	}
#endregion

	void setServerClientTimeDiff() {
		// Example: client at 10:00:05 and server at 10:00:00 gives 5; fractions of a second are
		// truncated.
		DateTime serverDateTime = m_s_ts.c_dt;
		DateTime clientDateTime = DateTime.Now;
		TimeSpan span = clientDateTime - serverDateTime;
		m_serverClientTimeDiff = (long)span.TotalSeconds;
	}
	
#region 테스트 코드
	public void testGetServerTimeStamp() {
		CDebug.log("getServerTimeStamp");
		getServerTimeStampAsync( (ts) => {
			if( null == ts )
				return;
			CDebug.logFormat("getServerTimeStamp {0}", ts.c_dt.ToString() );
		});
	}
	
	/// <summary>
	/// Loads today's board and stamp, then rolls them into yesterday's without the date check
	/// getRanking makes.
	/// </summary>
	public void testSetYdaRanking( Action<bool> callback ) {
		getTodayRankingAsync( (todayRankingDatas) => {
			getTodayTimeStamp( (isSuccess) => {
				if( isSuccess ) {
					setTodayRankingData( todayRankingDatas );
					setYdaRanking( callback as Action<bool> );
				} else {
					if( null != callback ) callback( false );
				}
			});
		});
	}
	
	public void testGetFakeRanking( int fishSize ) {
		CDebug.logFormat("fishSize {0}", fishSize);
		int fakeRanking = getFakeRanking( fishSize );
		CDebug.logFormat("fakeRanking {0}", fakeRanking);
		
	}
	
	/// <summary>
	/// Removes the given uuid from yesterday's board on the server only; local boards are
	/// untouched.
	/// </summary>
	public void testSetReceiveReward( string myUuid, Action<bool> callback ) {
		removeYdaMyRankingAsync( myUuid, (isSuccess) => {
			if ( isSuccess ) {
				CDebug.log("Success receive reward");
			} else {
				CDebug.log("Failed receive reward");
			}
			if( null != callback ) callback( isSuccess );
		});
	}
#endregion

}
