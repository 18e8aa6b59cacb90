using GoogleMobileAds.Api;

public partial class Ads
{
    /// <summary>
    /// The closing handler is attached once, the first time, so each close grants the reward once.
    /// </summary>
    public void loadAdMobRewardVideo()
    {
        if (rewardBasedVideo == null)
        {
            rewardBasedVideo = RewardBasedVideoAd.Instance;
            rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
        }
        AdRequest request = new AdRequest.Builder().Build();
        rewardBasedVideo.LoadAd(request, AdsIds.admobRewardId);
    }
}
