/*
 * Shows ads through Google Mobile Ads, with Chartboost and Unity Ads as fallbacks, and rewards the
 * player with coins. Start stores this instance in the static ads field and begins loading, so the
 * other methods expect Start to have run first. Three AdMob interstitial slots are kept: showing
 * one starts a fresh load in another, so that one is likely to be ready for the next call.
 * showAllAds picks Chartboost or AdMob at random, but always AdMob while showAdsCount is still 0.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using System;
using UnityEngine.Advertisements;

public partial class Ads : MonoBehaviour {

	/// <summary>
	/// Copied from AdsIds when the type is initialized, so reassigning the AdsIds fields later does
	/// not change these.
	/// </summary>
	public static string BANNERID = AdsIds.admobBannerId;
	public static string INTERSID = AdsIds.admobFullId;
	public static Ads ads = null;
 
	void Start () {
		ads = this;
		loadAdMobInterstitial ();
		loadAdMobRewardVideo ();
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// This runs every frame, so the named buttons stay hidden even if other code shows them again.
	/// </summary>
	private void LateUpdate()
	{
		PrintHelper.instance.HideByName("btnGame1");
		PrintHelper.instance.HideByName("btnGame2");
		PrintHelper.instance.HideByName("btnMore");
		PrintHelper.instance.HideByName("btnExit");
		PrintHelper.instance.HideByName("PauseView/btnTG");
	}

	public static bool bFirst = true;
	public static bool HasPlayedGame = false;
	public static bool LoadingAdsShowed = false;

	public static BannerView _bannerView = null;
	public GoogleMobileAds.Api.RewardBasedVideoAd rewardBasedVideo;

	/// <summary>
	/// Each call destroys the previous banner, then builds a new top banner in _bannerView. Any exception
	/// from creating or loading it is swallowed.
	/// </summary>
	public void showAdmob(){
 
		try {
			if (_bannerView != null) {
				_bannerView.Destroy ();
			}

			_bannerView = new BannerView(
				BANNERID,
				AdSize.Banner,
				AdPosition.Top
			);

			// Load a banner ad.
			AdRequest request = new AdRequest.Builder().Build();
			
			_bannerView.LoadAd(request);


		}catch(Exception){
		}

	}

	/// <summary>
	/// Adds 5000 coins on every close, without checking how far the video played.
	/// </summary>
	public void HandleRewardBasedVideoClosed(object sender, System.EventArgs args) {
		GameInterface.gameInterface.AddCoins (5000);
	}


	/// <summary>
	/// Returns false when nothing is loaded yet and starts a new load, so a later call can succeed.
	/// </summary>
	public bool  ShowRewardVideo(){
		if (rewardBasedVideo.IsLoaded ()) {
			rewardBasedVideo.Show ();
			return true;
		} else {
			loadAdMobRewardVideo ();
			return false;
		}
	}

	/// <summary>
	/// interstitial is used without a null check below, so loadAdMobInterstitial must have run
	/// before any show or check method.
	/// </summary>
	private static InterstitialAd interstitial;
	static InterstitialAd interstitial2 = null;
	static InterstitialAd interstitial0 = null;


	/// <summary>
	/// The previous interstitial is destroyed. The OnAdLoaded handler is attached to each new
	/// interstitial, after LoadAd has been called.
	/// </summary>
	public void loadAdMobInterstitial(){
			if (interstitial != null) {
				interstitial.Destroy ();
			}
			interstitial = new GoogleMobileAds.Api.InterstitialAd (INTERSID);
			AdRequest request = new AdRequest.Builder().Build();

			interstitial.LoadAd (request);
			interstitial.OnAdLoaded += this.HandleInterstitialLoaded2 ;
	}
  
	public static int showAdsCount = 0;

	public void loadAdMobInterstitial2(){
		if (interstitial2 != null) {
			interstitial2.Destroy ();
		}
		interstitial2 = new GoogleMobileAds.Api.InterstitialAd (INTERSID);
		AdRequest request = new AdRequest.Builder().Build();

		interstitial2.LoadAd (request);
	
	}

	/// <summary>
	/// Reports whether any of the three AdMob slots holds a loaded ad, without showing it.
	/// </summary>
	private bool CheckInterstitialLoaded()
	{
		if (interstitial.IsLoaded()) {
			return true;
		}

		if (interstitial2 != null && interstitial2.IsLoaded ()) {
			return true;
		}
		
		if (interstitial0 != null && interstitial0.IsLoaded ()) {
			return true;
		}

		return false;
	}

	/// <summary>
	/// Slots are tried in the order interstitial, interstitial2, interstitial0. Showing one reloads
	/// a different slot, so a shown ad is not left in place to be shown again.
	/// </summary>
	public void showAdMobInterstitial(){
		if (interstitial.IsLoaded()) {
			interstitial.Show();
			loadAdMobInterstitial2();
		}else if (interstitial2 != null && interstitial2.IsLoaded ()) { 
			interstitial2.Show ();
			loadAdMobInterstitial();
		} else if (interstitial0 != null && interstitial0.IsLoaded ()) {
			interstitial0.Show ();
			loadAdMobInterstitial();
		} else {
			if (ChartboostSDK.Chartboost.hasInterstitial (ChartboostSDK.CBLocation.Default)) {
				ChartboostSDK.Chartboost.showInterstitial (ChartboostSDK.CBLocation.Default);
				// showAdsIndex 0 records that Chartboost was shown.
				showAdsIndex = 0;
			} else {
				UnityAds.unityads.ShowAds ();
			}
			// Chartboost is asked to cache again and slot 0 is rebuilt here, so both networks
			// start loading after a fallback.
			ChartboostSDK.Chartboost.cacheInterstitial (ChartboostSDK.CBLocation.Default);
			if (interstitial0 != null) {
				interstitial0.Destroy ();
			}
			interstitial0 = new GoogleMobileAds.Api.InterstitialAd (INTERSID);
			AdRequest request = new AdRequest.Builder().Build();

			interstitial0.LoadAd (request);
		}
	}

	/// <summary>
	/// bFirst makes only the first load event count. That moves showAdsCount from 0 to 1, which
	/// lets showAllAds choose at random.
	/// </summary>
	public void HandleInterstitialLoaded2(object sender, System.EventArgs args){
		if (bFirst) {
			bFirst = false;
			showAdsCount++;
		}
	}
	public void HandleInterstitialLoaded(object sender, System.EventArgs args){
		

	}

	public static int showAdsIndex = -1;
	private static int show3Ads = -1;
	/// <summary>
	/// Random.Range with ints excludes the upper bound, so the index is 0 or 1. For example, with
	/// showAdsCount 0 a roll of 0 becomes 1, and AdMob is used.
	/// </summary>
	public void showAllAds(){
		showAdsIndex = UnityEngine.Random.Range (0, 2);
		if (showAdsCount == 0 ) {
			showAdsIndex = 1;
		}

		switch (showAdsIndex) {
		case 0:
			showChartboost ();
			break;
		case 1:
			showAdMobInterstitial ();
			break;
		default:
			showAdMobInterstitial ();
			break;
		}
		showAdsCount++;

	}

	/// <summary>
	/// Makes the same choice as showAllAds but shows nothing and leaves showAdsCount unchanged. The
	/// caller passes the result to ShowAllAdsByIndex.
	/// </summary>
	public int getShowAdsIndex(){
		showAdsIndex = UnityEngine.Random.Range (0, 2);
		if (showAdsCount == 0 ) {
			showAdsIndex = 1;
		}
		return showAdsIndex;
	}
	
	public void ShowAllAdsByIndex(int index){
		
		switch (index) {
		case 0:
			showChartboost ();
			break;
		case 1:
			showAdMobInterstitial ();
			break;
		default:
			showAdMobInterstitial ();
			break;
		}
	}

	public void showChartboostTest(){
		if (UnityEngine.Random.Range (0, 2) == 1) {
			ChartboostSDK.Chartboost.showRewardedVideo (ChartboostSDK.CBLocation.Default);
		} else {
			ChartboostSDK.Chartboost.showInterstitial (ChartboostSDK.CBLocation.Default);
		}
		
	}

	/// <summary>
	/// Starts an AdMob load if no slot is ready. If Chartboost has nothing cached, it falls back to
	/// AdMob and sets showAdsIndex to 1.
	/// </summary>
	public void showChartboost(){ 
	
		if (!CheckInterstitialLoaded ()) {
			
			loadAdMobInterstitial ();
		}

		if (ChartboostSDK.Chartboost.hasInterstitial (ChartboostSDK.CBLocation.Default)) {
			ChartboostSDK.Chartboost.showInterstitial (ChartboostSDK.CBLocation.Default);
		}else{
			showAdsIndex = 1;
			showAdMobInterstitial ();
		}

		ChartboostSDK.Chartboost.cacheInterstitial (ChartboostSDK.CBLocation.Default);
 
	}

	/// <summary>
	/// Returns true only when an AdMob slot was shown. Otherwise it reloads slot 0, calls
	/// UnityAds.ShowAds and returns false.
	/// </summary>
	public bool showAdMobInterstitialOnly(){
		if (interstitial.IsLoaded()) {
			interstitial.Show();
			loadAdMobInterstitial2();
			return true;
		}else if (interstitial2 != null && interstitial2.IsLoaded ()) { 
			interstitial2.Show ();
			loadAdMobInterstitial();
			return true;
		} else if (interstitial0 != null && interstitial0.IsLoaded ()) {
			interstitial0.Show ();
			loadAdMobInterstitial();
			return true;
		} else {
			if (interstitial0 != null) {
				interstitial0.Destroy ();
			}
			interstitial0 = new GoogleMobileAds.Api.InterstitialAd (INTERSID);
			AdRequest request = new AdRequest.Builder().Build();

			interstitial0.LoadAd (request);
			UnityAds.unityads.ShowAds ();
			return false;
		}

	}

	/// <summary>
	/// Unlike showChartboost, this does not fall back to AdMob. It returns whether Chartboost
	/// showed an ad.
	/// </summary>
	public bool showChartboostOnly(){

		bool bShowed = false;

		if (!CheckInterstitialLoaded ()) {

			loadAdMobInterstitial ();
		}

		if (ChartboostSDK.Chartboost.hasInterstitial (ChartboostSDK.CBLocation.Default)) {
			ChartboostSDK.Chartboost.showInterstitial (ChartboostSDK.CBLocation.Default);
			bShowed = true;
		} 

		ChartboostSDK.Chartboost.cacheInterstitial (ChartboostSDK.CBLocation.Default);

		return bShowed;
	}
 

 
	public void displayAdmob(){

	}

	public void hideAdmob(){
	}
}
