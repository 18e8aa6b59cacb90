/*
 * Starts Unity Ads with AdsIds.unityId in Start and stores this instance in the static unityads
 * field for Ads to call. ShowAds and ShowRewordAds return false without showing anything. The
 * underscored variants show a placement only when it is ready.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAds : MonoBehaviour {

	/// <summary>
	/// Never assigned, so it stays false and initialization runs with test mode disabled.
	/// </summary>
	private bool enableTestMode;
	public static UnityAds unityads;
	private string zoneId = "video";
	void Start () {
		unityads = this;

		string gameId = AdsIds.unityId;
		Debug.Log(string.Format("Initialize Unity Ads using Game ID {0} with Test Mode {1}.", gameId, enableTestMode ? "enabled" : "disabled"));

		Advertisement.Initialize (gameId, enableTestMode);
	}
	void Update () {
	}
	/// <summary>
	/// Ads treats this false result as the Unity Ads fallback having shown nothing.
	/// </summary>
	public bool ShowAds(){
		return false;
	}
	public bool  _ShowAds(){
		zoneId = "video";

		if (Advertisement.IsReady (zoneId)) {
			Advertisement.Show (zoneId);
			return true;
		} else {
			
			return false;
		}
	}

	public bool ShowRewordAds(){
		return false;
	}
	/// <summary>
	/// Unlike _ShowAds, this passes a result callback, so the reward depends on how the video
	/// ended.
	/// </summary>
	public bool _ShowRewordAds(){
		zoneId = "rewardedVideo";

		if (!Advertisement.IsReady (zoneId)) {
			
			return false;
		}

		var options = new ShowOptions { resultCallback = HandleShowResult };
		Advertisement.Show (zoneId, options);
		return true;
	}

	/// <summary>
	/// Only Finished adds the 5000 coins. Skipped and Failed are just logged.
	/// </summary>
	private void HandleShowResult(ShowResult result) {
		switch (result) {
		case ShowResult.Finished:
			GameInterface.gameInterface.AddCoins(5000);
			break;
		case ShowResult.Skipped:
			Debug.LogWarning("Video was skipped.");
			break;
		case ShowResult.Failed:
			Debug.LogError("Video failed to show.");
			break;
		}
	}
}
