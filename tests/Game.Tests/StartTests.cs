/*
 * Checks logging in and entering the lobby, that the player's data survives a restart, the
 * once-a-day MoreGames reward, and the reply to a request that no handler answers. Every test
 * calls StartGame itself, which lets the restart test call it twice. Restart comes between the two
 * calls, and the second start must find the same saved player.
 */
using System;
using System.Collections;
using System.Linq;
using UnityEngine;
using Xunit;
using Zenderex.Network;

public class StartTests : GameTest
{
    [Fact]
    public void StartLogsInAndEntersTheLobby()
    {
        AppController app = StartGame();

        Assert.Equal(1, app.Level);
        Assert.Equal(1000, app.Gold);
        Assert.Equal(10, app.Cash);
        Assert.Equal(30, app.Hook);
        Assert.Equal("Guest", app.PFName);

        IDictionary lobby = Reply(cb => Packet.Lobby(app.UIdx, app.AdmitCode, app.gameObject, cb));
        Assert.Equal(1000L, lobby["code"]);
        var equipped = ((IList)lobby["equipped"]).Cast<IDictionary>().ToList();
        // The four equipped item types are sorted first, so their order in the reply does not
        // matter.
        Assert.Equal(new[] { "fish_bait", "fish_line", "reel", "rod" }, equipped.Select(e => (string)e["item_type"]).OrderBy(t => t));
        Assert.Equal(100L, equipped.Single(e => (string)e["item_type"] == "rod")["item_count"]);
        Assert.Equal(1L, ((IList)lobby["packages"]).Cast<IDictionary>().Single()["idx"]);
        Assert.False((bool)((IDictionary)lobby["luckybox"])["isFreeOpen"]);
    }

    [Fact]
    public void ASecondStartFindsTheSamePlayer()
    {
        AppController app = StartGame();
        // This reward adds 5 cash. The second start must still show 15, which shows the player
        // data outlived Restart.
        Reply(cb => Packet.MoreGamesReward(app.UIdx, 3, app.AdmitCode, app.gameObject, cb));

        Restart();
        app = StartGame();

        Assert.Equal(15, app.Cash);
        Assert.Equal("Guest", app.PFName);
        Assert.Equal(1L, Reply(cb => Packet.EnteredMap(app.UIdx, app.AdmitCode, app.gameObject, cb))["entered_map_idx"]);
    }

    [Fact]
    public void MoreGamesRewardIsPaidOnceThenRefusedUntilItsDate()
    {
        AppController app = StartGame();

        IDictionary paid = Reply(cb => Packet.MoreGamesReward(app.UIdx, 1, app.AdmitCode, app.gameObject, cb));
        Assert.Equal(1000L, paid["code"]);
        Assert.Equal(15L, paid["cash"]);
        // After a reward, the next one is at least 23 hours away.
        Assert.True(DateTime.Parse((string)paid["nextDate"]) > DateTime.Now.AddHours(23));

        IDictionary refused = Reply(cb => Packet.MoreGamesReward(app.UIdx, 1, app.AdmitCode, app.gameObject, cb));
        Assert.Equal((long)eServerError.ERR_CAN_NOT_REWARD, refused["code"]);

        IDictionary timer = Reply(cb => Packet.MoreGamesTimer(app.UIdx, app.AdmitCode, app.gameObject, cb));
        // The timer list reports the same next date that the reward reply gave for idx 1.
        Assert.Equal(paid["nextDate"], ((IList)timer["datas"]).Cast<IDictionary>().Single(d => (long)d["idx"] == 1)["nextDate"]);

        // Back-dating the stored next date by one minute lets idx 1 pay again, raising the cash
        // from 15 to 20.
        VirtualLogUserAdsRewardDB.get().moreGames.Single(g => g.idx == 1).nextDate = DateTime.Now.AddMinutes(-1).ToString();
        Assert.Equal(20L, Reply(cb => Packet.MoreGamesReward(app.UIdx, 1, app.AdmitCode, app.gameObject, cb))["cash"]);
    }

    [Fact]
    public void APathWithNoHandlerAnswersUnknown()
    {
        AppController app = StartGame();

        // The test expects FriendReject to come back with ERR_UNKNOWN.
        IDictionary reply = Reply(cb => Packet.FriendReject(app.UIdx, app.AdmitCode, 7, app.gameObject, cb));

        Assert.Equal((long)eServerError.ERR_UNKNOWN, reply["code"]);
    }
}
