/*
 * Builds a whole race in code for one map index. It calls Engine.LoadScene, sets the current map,
 * and lays a four-waypoint track. Each view gets an object with a same-named child panel holding
 * its Texts. Then come the camera rig and the player car, plus one or three AI cars by game mode,
 * and finally GamePlay is wired up and Engine.Start is called. Each view's Texts, Image and
 * sub-panels exist before View<T> adds its script, so they are in place when that script's Awake
 * fills TextDict. The views list that View<T> fills is what Screen reads to print the active
 * panels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The race scene, built in code as the engine would load it: the track, the cars, the camera, the
/// views with their named Texts, and the game's scripts.
/// </summary>
public static class RaceScene
{
    /// <summary>
    /// Filled by View&lt;T&gt; in creation order, which is the order Screen prints in; each Load
    /// replaces it with a new list.
    /// </summary>
    public static List<ViewMono> views;

    public static void Load(int map)
    {
        Engine.LoadScene();
        // The Map object is shared, not copied, so anything written to it (best time, stars) is
        // still there on the next Load; aiCount below reads its gameMode.
        MapManager.Instance.currentMap = MapManager.Instance.mapList[map];
        views = new List<ViewMono>();

        // a lap of 900 m: a 300 x 150 m loop, the start line at the first waypoint
        RCC_AIWaypointsContainer track = new GameObject("Waypoints").AddComponent<RCC_AIWaypointsContainer>();
        // The cars drive the points in list order: (0,0,0) to (300,0,0) to (300,0,150) to
        // (0,0,150) and back to the first.
        foreach (Vector3 point in new[] { new Vector3(0, 0, 0), new Vector3(300, 0, 0), new Vector3(300, 0, 150), new Vector3(0, 0, 150) })
        {
            Transform waypoint = Child(track.gameObject, "Waypoint").transform;
            waypoint.position = point;
            track.waypoints.Add(waypoint);
        }

        // Every name that GameInfoView's Awake, UpdateInfo and UpdateLimitTime look up must be
        // created here, or the TextDict lookup throws KeyNotFoundException.
        GameObject info = Panel("GameInfoView", "txtLap", "txtLaps", "txtRank", "txtCarsNum", "txtMinute", "txtSecond", "txtMilliSecond",
            "txtBestMinute", "txtBestSecond", "txtBestMilliSecond", "txtCurrentSpeed", "txtFuelTime", "txtFlyTime", "txtSafeTime", "txtLimitTime");
        // GameInfoView takes the first Image under the panel as imgFuel, and this is the only one.
        Child(info, "imgFuel").AddComponent<Image>();
        GameObject weedOut = Child(info, "WeedOutPanel");
        Child(weedOut, "txtNextEliminationTime").AddComponent<Text>().text = "20";
        // Hidden, yet its Text still reaches TextDict, because ViewMono gathers Texts with
        // includeInactive set to true.
        weedOut.SetActive(false);
        // The four timers start hidden; First throws InvalidOperationException if a name is
        // missing from the list above.
        foreach (string hidden in new[] { "txtFuelTime", "txtFlyTime", "txtSafeTime", "txtLimitTime" })
        {
            info.GetComponentsInChildren<Text>(true).First(t => t.name == hidden).gameObject.SetActive(false);
        }
        View<GameInfoView>(info);
        // GameView has no Texts, so its panel is empty.
        View<GameView>(Panel("GameView"));
        // Passing the view's constant makes the Text's name and the view's TextDict key the same
        // string.
        GameObject pause = Panel("PauseView", PauseView.txtCamera);
        Child(pause, "btnExit");
        Child(pause, "btnTG");
        // HidePanel deactivates only the child panel, so Screen skips this view until ShowPanel,
        // while the script on the parent stays active.
        View<PauseView>(pause).HidePanel();
        GameObject over = Panel("OverView", "txtTime", "txtRank", "txtStar", "txtStarCoins", "txtFlyTime", "txtFlyCoins", "txtNosTime",
            "txtNosCoins", "txtSafeTime", "txtSafeCoins", "txtAllCoins");
        Child(over, "btnGame1");
        Child(over, "btnGame2");
        Child(over, "btnMore");
        View<OverView>(over).HidePanel();
        View<TipView>(Panel("TipView", TipView.txtMessage)).HidePanel();
        View<CarsView>(Panel("CarsView", CarsView.txtTickets)).HidePanel();
        View<ShopView>(Panel("ShopView", ShopView.txtCoins, ShopView.txtTickets)).HidePanel();

        // RCC_Camera sits on the rig and the Camera on its child, with the blur effect starting
        // off.
        GameObject rig = new GameObject("RCC_Camera");
        GameObject cam = Child(rig, "Camera");
        cam.AddComponent<RadialBlurEffect2>().enabled = false;
        // AddComponent<Camera> returns the new component, which becomes the rig's cam.
        rig.AddComponent<RCC_Camera>().cam = cam.AddComponent<Camera>();
        new GameObject("UIAnimation").AddComponent<UIAnimation>();
        new GameObject("InputSystem").AddComponent<InputSystem>();

        // the player's car on the start line, the AI cars ahead of it
        GameMode mode = MapManager.Instance.currentMap.gameMode;
        // Maps 2 (OneVsOne) and 3 (TestDrive) get AICar1 only; every other mode gets AICar1 to
        // AICar3.
        int aiCount = mode == GameMode.OneVsOne || mode == GameMode.TestDrive ? 1 : 3;
        // The player car gets an AI controller too, since GamePlay.Start reads it as
        // playerAICarControll.
        RCC_CarControllerV3 player = Car("PlayerCar", 0f, track).carController;
        // Range(1, 3) yields 1, 2, 3, which places the AI cars at x = 8, 16 and 24 m, ahead of the
        // player on the first side towards (300,0,0).
        List<RCC_AICarController> aiCars = Enumerable.Range(1, aiCount).Select(i => Car("AICar" + i, 8f * i, track)).ToList();

        new GameObject("Ads").AddComponent<Ads>();
        new GameObject("UnityAds").AddComponent<UnityAds>();
        new GameObject("StoreClass").AddComponent<StoreClass>();
        // GamePlay.Start reads playerCar and these lists, so they must be set before Start runs.
        GamePlay gamePlay = new GameObject("GamePlay").AddComponent<GamePlay>();
        gamePlay.points = new List<RCC_AIWaypointsContainer> { track };
        gamePlay.aiCars = aiCars;
        gamePlay.playerCar = player;
        // The fire object is a child of GamePlay and stays inactive until something turns it on.
        gamePlay.fire = Child(gamePlay.gameObject, "Fire");
        gamePlay.fire.SetActive(false);
        Engine.Start();
    }

    /// <summary>
    /// Creates the object at the root, then reparents it under parent.
    /// </summary>
    static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }

    /// <summary>The view's object with its panel, named as the view, holding the Texts.</summary>
    static GameObject Panel(string name, params string[] texts)
    {
        // Panel("TipView", "txtMessage") builds TipView/TipView/txtMessage and returns the inner
        // object; ViewMono takes child 0 as ViewObject, and this child is the only one.
        GameObject panel = Child(new GameObject(name), name);
        foreach (string text in texts)
        {
            Child(panel, text).AddComponent<Text>();
        }
        return panel;
    }

    /// <summary>
    /// Adds the script to the panel's parent, which is the view's object, registers it for Screen,
    /// and returns it so the caller can hide it.
    /// </summary>
    static T View<T>(GameObject panel) where T : ViewMono, new()
    {
        T view = panel.transform.parent.gameObject.AddComponent<T>();
        views.Add(view);
        return view;
    }

    /// <summary>
    /// The car controller is added first because RCC_AICarController's Awake fetches it with
    /// GetComponent.
    /// </summary>
    static RCC_AICarController Car(string name, float x, RCC_AIWaypointsContainer track)
    {
        GameObject car = new GameObject(name);
        // x runs along the first side of the track, from the start waypoint towards (300,0,0).
        car.transform.position = new Vector3(x, 0, 0);
        car.AddComponent<RCC_CarControllerV3>();
        RCC_AICarController ai = car.AddComponent<RCC_AICarController>();
        ai.waypointsContainer = track;
        return ai;
    }

    /// <summary>The views on screen, each with its shown Texts and Images.</summary>
    public static string Screen()
    {
        // Only views whose panel is active are listed, and only their active Texts and Images, so
        // hidden timers and WeedOutPanel stay out; a fill of 0.5 prints as imgFuel=0.50, items are
        // joined by two spaces and views by newlines.
        return string.Join(Environment.NewLine, views.Where(v => v.ViewObject.activeInHierarchy).Select(v => v.name + ": " + string.Join("  ",
            v.ViewObject.GetComponentsInChildren<Text>(false).Select(t => t.name + "=" + t.text)
                .Concat(v.ViewObject.GetComponentsInChildren<Image>(false).Select(i => i.name + "=" + i.fillAmount.ToString("0.00"))))));
    }
}
