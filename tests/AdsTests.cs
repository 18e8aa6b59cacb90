/*
 * Checks the ad logic against the stubbed SDKs. Each test relaunches the app with Game.Launch and
 * runs frames so that SDK answers queued for the next frame arrive. It then calls the Ads and
 * UnityAds singletons directly and reads the coins, the load state and the private interstitial
 * slots, using reflection for the slots.
 */
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class AdsTests
{
    [Fact]
    public void RewardedVideoGivesCoinsOnceAClose()
    {
        Game.Launch(0);
        Game.Frames(1);
        Assert.True(Ads.ads.ShowRewardVideo());
        Assert.Equal(5000, Game.Coins);
        // A second show in the same frame fails and pays nothing, and one more frame lets the
        // video be shown again for another 5000.
        Assert.False(Ads.ads.ShowRewardVideo());
        Assert.Equal(5000, Game.Coins);

        Game.Frames(1);
        Assert.True(Ads.ads.ShowRewardVideo());
        Assert.Equal(10000, Game.Coins);
    }

    [Fact]
    public void InterstitialsShowInOrderThenChartboostAndReload()
    {
        Game.Launch(0);
        Game.Frames(1);
        InterstitialAd first = Game.Slot<InterstitialAd>("interstitial");
        Assert.True(first.IsLoaded());
        Assert.Equal(1, Ads.showAdsCount);

        Ads.ads.showAdMobInterstitial();
        Assert.False(first.IsLoaded());
        // Showing the first interstitial moves on to the second slot, which only reports loaded
        // after a frame has passed.
        InterstitialAd second = Game.Slot<InterstitialAd>("interstitial2");
        Game.Frames(1);
        Assert.True(second.IsLoaded());

        Ads.ads.showAdMobInterstitial();
        Assert.False(second.IsLoaded());
        Assert.NotSame(first, Game.Slot<InterstitialAd>("interstitial"));

        // nothing loaded yet: no Chartboost ad either, so Unity Ads, and both get ready
        Ads.ads.showAdMobInterstitial();
        Assert.True(ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.Default));
        Assert.NotNull(Game.Slot<InterstitialAd>("interstitial0"));
        // Starting the index at -1 checks that the next show brings it back to 0.
        Ads.showAdsIndex = -1;
        Ads.ads.showAdMobInterstitial();
        Assert.Equal(0, Ads.showAdsIndex);
        Assert.False(Ads.ads.showAdMobInterstitialOnly());

        Game.Frames(1);
        Assert.True(Ads.ads.showAdMobInterstitialOnly());
        Assert.Equal(1, Ads.showAdsCount);
    }

    [Fact]
    public void UnityAdsRewardOnlyWhenTheVideoFinished()
    {
        Game.Launch(0);
        Assert.True(UnityAds.unityads._ShowRewordAds());
        Assert.Equal(5000, Game.Coins);
        Assert.True(UnityAds.unityads._ShowAds());
        Assert.False(UnityAds.unityads.ShowRewordAds());

        // HandleShowResult is private, so reflection calls it with Skipped and then Failed, and
        // neither may add to the 5000 coins.
        MethodInfo result = typeof(UnityAds).GetMethod("HandleShowResult", BindingFlags.NonPublic | BindingFlags.Instance);
        result.Invoke(UnityAds.unityads, new object[] { ShowResult.Skipped });
        result.Invoke(UnityAds.unityads, new object[] { ShowResult.Failed });
        Assert.Equal(5000, Game.Coins);
    }

    [Fact]
    public void LateUpdateHidesTheButtonsWhenTheirPanelShows()
    {
        Game.Launch(0);
        // Both panels show at once, but the buttons are still found here, because only the next
        // frame's LateUpdate is expected to hide them.
        Game.View("PauseView").ShowPanel();
        Game.View("OverView").ShowPanel();
        Assert.NotNull(GameObject.Find("PauseView/btnTG"));
        Assert.NotNull(GameObject.Find("btnGame1"));

        Game.Frames(1);
        foreach (string button in new[] { "btnGame1", "btnGame2", "btnMore", "btnExit", "PauseView/btnTG" })
        {
            Assert.Null(GameObject.Find(button));
        }
        Assert.True(Game.Shows("PauseView") && Game.Shows("OverView"));
    }
}
