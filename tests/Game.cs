/*
 * Shared helpers for the tests. NewApp resets the engine and swaps in fresh manager singletons,
 * Launch also loads a race map, and Frames and RunUntilOver step Engine.Frame. The rest read
 * views, texts, coins and the private static ad fields of Ads. Parallel test runs are off because
 * all of this state is static.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A new launch of the app, and what the tests read off the race scene.</summary>
static class Game
{
    public static void NewApp()
    {
        Engine.Reset();
        MapManager.Instance = new MapManager();
        CarManager.Instance = new CarManager();
        PlayerManager.Instance = new PlayerManager();
        ValvirelHelper.instance = new ValvirelHelper();
        GameMgr.Instance = null;
        Ads.bFirst = true;
        Ads.showAdsCount = 0;
        // These slots are cleared by hand, since Engine.Reset leaves the static fields of Ads as
        // they were.
        Slot("interstitial2", null);
        Slot("interstitial0", null);
    }

    public static void Launch(int map)
    {
        NewApp();
        RaceScene.Load(map);
    }

    public static T Slot<T>(string name) => (T)typeof(Ads).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);

    static void Slot(string name, object value) => typeof(Ads).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, value);

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Engine.Frame();
    }

    public static void RunUntilOver()
    {
        // Gives up after 5000 frames, which is 100 s of game time at a time scale of 1, if
        // OverView never shows.
        for (int i = 0; i < 5000 && !Shows("OverView"); i++) Engine.Frame();
    }

    public static ViewMono View(string name) => RaceScene.views.First(v => v.name == name);

    public static bool Shows(string view) => View(view).ViewObject.activeInHierarchy;

    public static Text Text(string view, string text) => View(view).TextDict[text];

    public static int Coins => PlayerManager.Instance.player.Coins;
}
