/*
 * Tests for AdManager.showPackage. Each test starts the game, asks for ads and checks two things:
 * the returned eResult, and the (result, client) pairs handed to Record, in call order. The static
 * NoFill switches on the two ad libraries make their clients fail to load, which drives the
 * fallback cases.
 */
using System.Collections.Generic;
using Xunit;

public class AdTests : GameTest
{
    /// <summary>
    /// Record fills this in callback order. xUnit makes a new instance for each test, so every test
    /// starts with an empty list.
    /// </summary>
    readonly List<(AdCom.eCallBackResult, AdCom.eAdCom)> m_results = new List<(AdCom.eCallBackResult, AdCom.eAdCom)>();

    void Record(AdCom.eCallBackResult result, AdCom.eAdCom adCom) => m_results.Add((result, adCom));

    [Fact]
    public void AWatchedRewardedAdReportsSuccess()
    {
        StartGame();

        Assert.Equal(AdManager.eResult.Success, AdManager.Instance.showPackage(AdCom.eAdType.Reward, Record));
        Assert.Equal(AdManager.eResult.Success, AdManager.Instance.showPackage(AdCom.eAdType.Video, Record));

        // Only the rewarded ad reports Success. The Video ad reports Done. Both come from AdMob.
        Assert.Equal(new[] { (AdCom.eCallBackResult.Success, AdCom.eAdCom.AdMob), (AdCom.eCallBackResult.Done, AdCom.eAdCom.AdMob) }, m_results);
    }

    [Fact]
    public void AnAdThatFailsToLoadFallsToTheNextClientThenIsExhausted()
    {
        try
        {
            GoogleMobileAds.Api.MobileAds.NoFill = true;
            StartGame();
            Assert.Equal(AdManager.eResult.Success, AdManager.Instance.showPackage(AdCom.eAdType.Reward, Record));
            Assert.Equal((AdCom.eCallBackResult.Success, AdCom.eAdCom.AdFacebook), m_results[0]);

            // Restart runs before StartGame so the second game comes up with both switches set.
            // Assert.Single then shows that the exhausted request made no callback.
            AudienceNetwork.AdSettings.NoFill = true;
            Restart();
            StartGame();
            Assert.Equal(AdManager.eResult.Exhausted, AdManager.Instance.showPackage(AdCom.eAdType.Reward, Record));
            Assert.Single(m_results);
        }
        finally
        {
            // The switches are static, so they are cleared even when an assertion fails; otherwise
            // later tests would get no fill.
            GoogleMobileAds.Api.MobileAds.NoFill = false;
            AudienceNetwork.AdSettings.NoFill = false;
        }
    }

    [Fact]
    public void RemovedAdsComeFromTheLoginReply()
    {
        StartGame();
        Assert.False(AdManager.Instance.removeAds);
        VirtualUserGameDB.get().remove_ads = 1;
        VirtualDB.update(VirtualUserGameDB.get());
        // saveUpdateDB stores the changed record, so the restarted game reads remove_ads back at
        // login.
        VirtualDBManager.Instance.saveUpdateDB();

        Restart();
        StartGame();

        Assert.True(AdManager.Instance.removeAds);
    }
}
