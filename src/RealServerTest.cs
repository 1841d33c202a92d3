/*
 * Sends ranking requests to the ranking server and ignores the replies, which makes it a manual
 * tester. Each public handler fills a request object with fixed social id and name strings and
 * passes it to GameRankingServerManager.request. Start initializes the manager first, so the
 * handlers are meant to run only after Start. The daily handlers always use ranking world 1, and
 * the weekly ones take the world from the caller. Only registTestRanking chains requests, and
 * every other handler sends a single one.
 */
using UnityEngine;
using RankingServer;

public class RealServerTest : MonoBehaviour 
{
	void Start()
	{
		// Runs once when the component starts, before any button handler can send a request.
		SingletonMonoBehaviour<GameRankingServerManager>.Instance.initialize();
	}
	
	public void onRegistRanking(int rankingWorldId) {
		var c2s = new C2SRegistRanking ();
		c2s.socialId = "socialId";
		c2s.userName = "userName";
		c2s.fishId = 1;
		c2s.fishSize = 12342;
		c2s.countryCode = "kr";
		c2s.rankingWorldId = rankingWorldId;
		c2s.captureMapId = 1;

		// This count is passed unchanged to request in every handler, so all requests from this
		// class use the same value.
		int requestCnt = 1;
		SingletonMonoBehaviour<GameRankingServerManager>.Instance.request(requestCnt, c2s, (S2C s2c)=>{
			if (s2c.isSuccess) {
				var responce = s2c as S2CRegistRanking;
			}
		});
	}

	public void onDailyRanking() {
		onRanking (true, 1);
	}

	public void onWeeklyRanking(int worldId) {
		onRanking (false, worldId);
	}

	/// <summary>
	/// Shared by the daily and weekly handlers, so isDaily is the only field that differs between
	/// the two.
	/// </summary>
	void onRanking(bool isDaily, int rankingWorldId) {
		var c2s = new C2SRanking ();
		c2s.socialId = "socialId";
		c2s.isDaily = isDaily;
		c2s.rankingWorldId = rankingWorldId;

		int requestCnt = 1;
		SingletonMonoBehaviour<GameRankingServerManager>.Instance.request(requestCnt, c2s, (S2C s2c)=>{
			if (s2c.isSuccess) {
				var responce = s2c as S2CRanking;
			}
		});
	}

	public void onDailyReward() {
		onReward (true, 1);
	}

	public void onWeeklyReward(int worldId) {
		onReward (false, worldId);
	}

	void onReward(bool isDaily, int rankingWorldId) {
		var c2s = new C2SReward ();
		c2s.socialId = "socialId";
		c2s.isDaily = isDaily;
		c2s.rankingWorldId = rankingWorldId;

		int requestCnt = 1;
		SingletonMonoBehaviour<GameRankingServerManager>.Instance.request(requestCnt, c2s, (S2C s2c)=>{
			if (s2c.isSuccess) {
				var responce = s2c as S2CReward;
			}
		});
	}

	public void onExistDailyReward() {
		onExistReward (true, 1);
	}

	public void onExistWeeklyReward(int worldId) {
		onExistReward (false, worldId);
	}

	void onExistReward(bool isDaily, int rankingWorldId) {
		var c2s = new C2SExistReward ();
		c2s.socialId = "socialId";
		c2s.isDaily = isDaily;
		c2s.rankingWorldId = rankingWorldId;

		int requestCnt = 1;
		SingletonMonoBehaviour<GameRankingServerManager>.Instance.request(requestCnt, c2s, (S2C s2c)=>{
			if (s2c.isSuccess) {
				var responce = s2c as S2CExistReward;
			}
		});
	}

	public void onDailyCurrentRankingFishSize(int worldId) {
		onCurrentRankingFishSize (true, worldId);
	}

	public void onWeeklyCurrentRankingFishSize(int worldId) {
		onCurrentRankingFishSize (false, worldId);
	}

	void onCurrentRankingFishSize(bool isDaily, int rankingWorldId) {
		var c2s = new C2SCurrentRankingFishSize ();
		c2s.socialId = "socialId";
		c2s.isDaily = isDaily;
		c2s.rankingWorldId = rankingWorldId;

		int requestCnt = 1;
		SingletonMonoBehaviour<GameRankingServerManager>.Instance.request(requestCnt, c2s, (S2C s2c)=>{
			if (s2c.isSuccess) {
				var responce = s2c as S2CExistReward;
			}
		});
	}

	/// <summary>
	/// Registers test entries with indices 0 through 99, which makes 100 requests in all.
	/// </summary>
	public void onRegistTestRankings() {
		registTestRanking (0, 100);
	}

	/// <summary>
	/// The requests run in sequence: the next one is sent only from inside the previous reply's
	/// callback, so at most one is in flight. The chain goes on whether or not the reply succeeded.
	/// </summary>
	void registTestRanking(int curIndex, int maxIndex) {
		// This is the stop case. Calling it with curIndex equal to maxIndex, for example (100,
		// 100), sends nothing.
		if (curIndex >= maxIndex) {
			return;
		}
		var c2s = new C2SRegistRanking ();
		c2s.userName = "test_ranking_" + curIndex;
		// Random.Range with int arguments excludes the upper bound, so fishId falls in 1..237 and
		// fishSize in 1000..1999.
		c2s.fishId = UnityEngine.Random.Range (1, 238);
		c2s.fishSize = UnityEngine.Random.Range (1000, 2000);
		c2s.countryCode = "kr";
		// The index makes each test entry's social id and name unique, for example socialId_7 and
		// test_ranking_7.
		c2s.socialId = "socialId_" + curIndex;

		Debug.Log ("registTestRanking " + curIndex);

		int requestCnt = 1;
		SingletonMonoBehaviour<GameRankingServerManager>.Instance.request(requestCnt, c2s, (S2C s2c)=>{
			registTestRanking(curIndex + 1, maxIndex);
		});
	}
}
