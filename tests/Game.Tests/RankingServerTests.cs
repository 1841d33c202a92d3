/*
 * Runs the ranking client against a local HTTP server that each test instance starts on a fixed
 * port, with AppSettings pointed at it. Dispose stops the server, restores the default ranking URL
 * and then runs the base class cleanup. Send issues one ranking request and pumps frames until the
 * reply arrives.
 */
using System;
using System.Linq;
using RankingServer;
using UnityEngine;
using Xunit;

public class RankingServerTests : GameTest, IDisposable
{
    readonly RankingServerStandIn m_server = new RankingServerStandIn("http://127.0.0.1:18191/");
    readonly GameRankingServerManager m_manager;

    public RankingServerTests()
    {
        StartGame();
        // This is set before initialize, so the manager sends its requests to this server.
        AppSettings.Instance.rankingServer.url = "http://127.0.0.1:18191/ranking";
        m_manager = SingletonMonoBehaviour<GameRankingServerManager>.Instance;
        m_manager.initialize();
    }

    void IDisposable.Dispose()
    {
        m_server.Dispose();
        // The default URL is put back so that tests in other classes reach the server they expect.
        AppSettings.Instance.rankingServer.url = "http://127.0.0.1:18181/ranking";
        Dispose();
    }

    /// <summary>
    /// The reply, after frames in real time: the request goes out on a frame and the answer comes
    /// over HTTP.
    /// </summary>
    S2C Send(C2S c2s)
    {
        S2C reply = null;
        m_manager.request((int)GameRankingServerManager.eType.Ranking, c2s, s2c => reply = s2c);
        // The loop waits at most 300 frames with 10 ms sleeps, about three seconds of real time,
        // before the assertion fails.
        for (int i = 0; i < 300 && reply == null; i++)
        {
            System.Threading.Thread.Sleep(10);
            PlayerLoop.Frame();
        }
        Assert.NotNull(reply);
        return reply;
    }

    [Fact]
    public void ARankingRegisteredByTheTestScreenIsListed()
    {
        RealServerTest screen = new GameObject("RealServerTest").AddComponent<RealServerTest>();
        PlayerLoop.Frame();
        // The test screen registers the player's own ranking with a size of 12342. A second row is
        // then sent directly for comparison.
        screen.onRegistRanking(1);
        Send(new C2SRegistRanking { socialId = "other", userName = "Bo", fishSize = 9000, rankingWorldId = 1 });

        var ranking = (S2CRanking)Send(new C2SRanking { socialId = "socialId", isDaily = true, rankingWorldId = 1 });

        Assert.True(ranking.isSuccess);
        // Rows come back sorted by fish size, largest first, so the player's 12342 ranks first and
        // myRanking is 1.
        Assert.Equal(new[] { ("socialId", 12342), ("other", 9000) }, ranking.rankings.Select(r => (r.socialId, r.fishSize)));
        Assert.Equal(1, ranking.myRanking);
    }

    [Fact]
    public void AServerThatDoesNotAnswerGivesErrorMinusOne()
    {
        // Nothing listens on this port, so the request fails and the reply carries error -1 and no
        // success.
        AppSettings.Instance.rankingServer.url = "http://127.0.0.1:18199/ranking";

        S2C reply = Send(new C2SRanking { socialId = "me", isDaily = true, rankingWorldId = 1 });

        Assert.Equal(-1, reply.error);
        Assert.False(reply.isSuccess);
    }
}
