/*
 * Holds the package names and ad network identifiers read by Ads and UnityAds. Ads copies the
 * banner and interstitial ids into its own static fields when that type initializes.
 */
using UnityEngine;

public class AdsIds{

    public const string game1 = "com.racing.traffic.rt";
    public const string game2 = "com.racing.moto.racing.rmc";
    public const string game3 = "com.racing.moto.racing.rmc";

    public static string admobBannerId = "YOUR_ADMOB_BANNER_UNIT_ID";
    public static string admobFullId = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";
    public static string admobRewardId = "YOUR_ADMOB_REWARDED_UNIT_ID";
    public static string unityId = "YOUR_UNITY_ADS_GAME_ID";
    public static string googleAnalysisId = "UA-0000000-0";
    public static string chartboostAppId = "YOUR_CHARTBOOST_APP_ID";
    public static string chartboostAppSign = "YOUR_CHARTBOOST_APP_SIGNATURE";
}
