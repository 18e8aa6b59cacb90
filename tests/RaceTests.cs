/*
 * Drives whole races through the engine's fixed frames of 0.02 s times the time scale. It checks
 * what GameInfoView and OverView show and the progress saved in MapManager, CarManager and
 * PlayerManager. The test names tie map 0 to a classic race, 1 to a time limit, 2 to one-vs-one
 * and 4 to weed-out. Tests that change data call NewApp, make the change and only then call
 * RaceScene.Load, because Launch would load the map before the change.
 */
using UnityEngine;
using Xunit;

public class RaceTests
{
    [Fact]
    public void ClassicsRaceEndsWithItsResultAndUnlocksByStars()
    {
        Game.Launch(0);
        Game.RunUntilOver();

        Assert.True(Game.Shows("OverView"));
        Assert.False(Game.Shows("GameInfoView"));
        Assert.Equal(GameMgr.Instance.playerAICarControll.rank.ToString(), Game.Text("OverView", "txtRank").text);
        Assert.Equal("1", Game.Text("OverView", "txtRank").text);
        Assert.Equal("3", Game.Text("OverView", "txtStar").text);
        Assert.Equal(3, MapManager.Instance.currentMap.StarNum);
        // The total shown must match the player's stored balance, so the race's pay-out has been
        // saved and not only displayed.
        Assert.Equal(int.Parse(Game.Text("OverView", "txtAllCoins").text), Game.Coins);
        Assert.True(Game.Coins >= 300);
        Assert.True(GameMgr.Instance.over);
        Assert.False(GamePlay.Instance.gameObject.activeSelf);
        // 3 stars reach the first car class and the second map, not the next ones
        Assert.False(PlayerManager.Instance.player.UrbanLocked);
        Assert.True(PlayerManager.Instance.player.ClubLocked);
        Assert.False(MapManager.Instance.mapList[1].Locked);
        Assert.True(MapManager.Instance.mapList[2].Locked);
    }

    [Theory]
    [InlineData(60f, "01:00", "3")]
    [InlineData(50f, "00:50", "2")]
    [InlineData(40f, "00:40", "1")]
    [InlineData(30f, "00:30", "0")]
    public void LimitTimeShowsTheLimitAndStarsFollowTheTimeLeft(float limit, string shown, string stars)
    {
        // the race takes about 37 s
        Game.NewApp();
        // The limit is set before the scene loads so that GameInfoView reads it. 60 s shows as
        // 01:00, minutes then seconds.
        MapManager.Instance.mapList[1].PassTime = limit;
        RaceScene.Load(1);
        Assert.Equal(shown, Game.Text("GameInfoView", "txtLimitTime").text);

        Game.RunUntilOver();
        // With about 37 s used, a 60 s limit leaves 23 s and three stars, 50 s leaves 13 s and
        // two, 40 s leaves 3 s and one, and 30 s runs out and gives none.
        Assert.Equal(stars, Game.Text("OverView", "txtStar").text);
    }

    [Theory]
    [InlineData(200f, "1", "3")]
    [InlineData(150f, "2", "0")]
    public void OneVsOneWinGivesThreeStarsSecondPlaceNone(float playerMaxSpeed, string rank, string stars)
    {
        Game.NewApp();
        // The top speed is set before the load so that the race's player car takes it. At 200 the
        // player wins for three stars, and at 150 comes second and earns none.
        CarManager.Instance.currentCar.CurrentMaxSpeed = playerMaxSpeed;
        RaceScene.Load(2);
        Assert.Equal("/2", Game.Text("GameInfoView", "txtCarsNum").text);

        Game.RunUntilOver();
        Assert.Equal(rank, Game.Text("OverView", "txtRank").text);
        Assert.Equal(stars, Game.Text("OverView", "txtStar").text);
    }

    [Fact]
    public void ASlowerLaterRaceKeepsTheRecordAndStarsAndCountsOnlyItsOwnNitro()
    {
        Game.Launch(2);
        // 300 frames are 6 s, enough for nitro to be usable, so the first race records some nitro
        // time.
        Game.Frames(300);
        GameMgr.Instance.UseFuel();
        Game.RunUntilOver();
        Map map = MapManager.Instance.currentMap;
        var record = (map.BestMinute, map.BestSecond, map.BestMillisecond);
        Assert.StartsWith(record.BestMinute.ToString("00") + ":" + record.BestSecond.ToString("00"), Game.Text("OverView", "txtTime").text);
        Assert.NotEqual("0.0", Game.Text("OverView", "txtNosTime").text);

        // The slower second run on the same map comes second. The first run's record and stars
        // must survive it, and without nitro its own nitro time reads 0.0.
        CarManager.Instance.currentCar.CurrentMaxSpeed = 150f;
        RaceScene.Load(2);
        Game.Frames(100);
        // During the new race the record's seconds from the first run are shown as "SS:".
        Assert.Equal(record.BestSecond.ToString("00") + ":", Game.Text("GameInfoView", "txtBestSecond").text);
        Game.RunUntilOver();
        Assert.Equal("2", Game.Text("OverView", "txtRank").text);
        Assert.Equal(record, (map.BestMinute, map.BestSecond, map.BestMillisecond));
        Assert.Equal(3, map.StarNum);
        Assert.Equal("0.0", Game.Text("OverView", "txtNosTime").text);
    }

    [Fact]
    public void WeedOutDropsTheLastCarEvery20sUntilThePlayerIsAlone()
    {
        Game.Launch(4);
        Assert.False(Game.Text("GameInfoView", "txtLap").gameObject.activeInHierarchy);
        Assert.Equal("20", Game.Text("GameInfoView", "txtNextEliminationTime").text);
        Assert.True(Game.Text("GameInfoView", "txtNextEliminationTime").gameObject.activeInHierarchy);

        // 51 frames are 1.02 s, so the 20 s countdown reads 19.
        Game.Frames(51);
        Assert.Equal("19", Game.Text("GameInfoView", "txtNextEliminationTime").text);
        // By frame 1011, at 20.22 s, the first elimination has dropped the last of four cars,
        // AICar1, leaving three.
        Game.Frames(960);
        Assert.Equal("/3", Game.Text("GameInfoView", "txtCarsNum").text);
        Assert.Null(GameObject.Find("AICar1"));

        Game.RunUntilOver();
        Assert.Single(GameMgr.Instance.cars);
        Assert.Equal("1", Game.Text("OverView", "txtRank").text);
        int coins = Game.Coins;
        // 1100 more frames, 22 s, pass at least one more elimination time, and the balance must
        // not change, so a finished race pays only once.
        Game.Frames(1100);
        Assert.Equal(coins, Game.Coins);
    }

    [Fact]
    public void WeedOutEndsWhenThePlayerIsLast()
    {
        Game.NewApp();
        // At 100 the player runs last, so the first elimination at frame 1011 ends the race at
        // rank 4 with no car removed.
        CarManager.Instance.currentCar.CurrentMaxSpeed = 100f;
        RaceScene.Load(4);
        Game.Frames(1011);

        Assert.True(Game.Shows("OverView"));
        Assert.Equal("4", Game.Text("OverView", "txtRank").text);
        Assert.Equal(4, GameMgr.Instance.cars.Count);
    }

    [Fact]
    public void NitroBoostsBurnsOutAndDriftRefills()
    {
        Game.Launch(0);
        Game.Frames(300);
        GameMgr mgr = GameMgr.Instance;
        RCC_CarControllerV3 car = mgr.playerCarControll;
        RadialBlurEffect2 blur = RCC_Camera.Instance.cam.GetComponent<RadialBlurEffect2>();
        // 1.9 s of fuel is too little for UseFuel to start nitro.
        mgr.fuelTime = 1.9f;
        mgr.UseFuel();
        Assert.False(mgr.useFuel);

        mgr.fuelTime = 30f;
        mgr.UseFuel();
        // The first use lifts speed, RPM and torque from 200, 7000 and 2000 to 220, 8000 and 5000
        // with Flame2. A second use raises speed to 240 and lights Flame1.
        Assert.Equal((220f, 8000f, 5000f), (car.maxspeed, car.maxEngineRPM, car.engineTorque));
        Assert.True(car.Flame2.activeSelf && !car.Flame1.activeSelf && blur.enabled && car.NOSSound.isPlaying);
        mgr.UseFuel();
        Assert.Equal(240f, car.maxspeed);
        Assert.True(car.Flame1.activeSelf);

        Game.Frames(100);
        Assert.True(mgr.fuelTime < 30f);
        // After 100 frames, which is 2 s, the bar's fill equals the fuel left divided by 30.
        Assert.Equal(mgr.fuelTime / 30f, ((GameInfoView)Game.View("GameInfoView")).imgFuel.fillAmount);
        Assert.Equal("2.0", Game.Text("GameInfoView", "txtFuelTime").text);
        Assert.True(Game.Text("GameInfoView", "txtFuelTime").gameObject.activeSelf);

        // 500 more frames, 10 s, use up the boost, and every value and effect returns to its
        // normal state.
        Game.Frames(500);
        Assert.Equal((200f, 7000f, 2000f), (car.maxspeed, car.maxEngineRPM, car.engineTorque));
        Assert.False(car.Flame1.activeSelf || car.Flame2.activeSelf || blur.enabled || car.NOSSound.isPlaying);
        Assert.False(Game.Text("GameInfoView", "txtFuelTime").gameObject.activeSelf);

        float fuel = mgr.fuelTime;
        car.driftingNow = true;
        // 50 frames are 1 s of drifting, which must add more than 1.9 s of fuel.
        Game.Frames(50);
        Assert.True(mgr.fuelTime > fuel + 1.9f);
    }

    [Fact]
    public void FlyAndSafeTimeShowAndBecomeCoins()
    {
        Game.Launch(0);
        Game.Frames(300);
        RCC_CarControllerV3 car = GameMgr.Instance.playerCarControll;
        WheelCollider[] wheels = { car.FrontLeftWheelCollider, car.FrontRightWheelCollider, car.RearLeftWheelCollider, car.RearRightWheelCollider };
        foreach (WheelCollider wheel in wheels) wheel.isGrounded = false;
        // With no wheel grounded the car counts as flying, and 125 frames give 2.5 s. One grounded
        // wheel is enough to end the flight.
        Game.Frames(125);
        Assert.Equal("2.5", Game.Text("GameInfoView", "txtFlyTime").text);
        wheels[0].isGrounded = true;
        Game.Frames(1);
        Assert.False(Game.Text("GameInfoView", "txtFlyTime").gameObject.activeSelf);

        Game.Frames(1200);
        Assert.True(Game.Text("GameInfoView", "txtSafeTime").gameObject.activeSelf);
        Game.RunUntilOver();
        Assert.Equal("12", Game.Text("OverView", "txtFlyCoins").text);
        float safeTime = float.Parse(Game.Text("OverView", "txtSafeTime").text);
        Assert.True(safeTime > 5f);
        // Safe-time coins are ten per whole second, so for example 7.4 s pays 70.
        Assert.Equal(((int)safeTime * 10).ToString(), Game.Text("OverView", "txtSafeCoins").text);
    }

    [Fact]
    public void PauseStopsTimeCameraStepsAndContinueRunsTheRaceAgain()
    {
        Game.Launch(0);
        Game.Frames(100);
        Transform car = GameMgr.Instance.playerCarControll.transform;
        // GamePause(false) sets the time scale to 0, so deltaTime is 0, the car stays still and
        // the race panels hide. GamePause(true) resumes the race.
        GameMgr.Instance.GamePause(false);
        Vector3 at = car.position;
        Game.Frames(50);
        Assert.Equal(0f, Time.timeScale);
        Assert.False(Game.Shows("GameInfoView") || Game.Shows("GameView"));
        Assert.Equal(at, car.position);

        GameMgr.Instance.GamePause(true);
        Game.Frames(10);
        Assert.True(Game.Shows("GameInfoView") && Game.Shows("GameView"));
        Assert.NotEqual(at, car.position);

        GameMgr.Instance.SetCamera();
        Assert.Equal(RCC_Camera.CameraMode.FPS, RCC_Camera.Instance.cameraMode);

        Game.RunUntilOver();
        // Once the race is over the timer text stops, and ContinueGame clears the over flag so the
        // timer runs again.
        string time = Game.Text("GameInfoView", "txtMilliSecond").text;
        Game.Frames(10);
        Assert.Equal(time, Game.Text("GameInfoView", "txtMilliSecond").text);
        GameMgr.Instance.ContinueGame();
        Game.Frames(10);
        Assert.False(GameMgr.Instance.over);
        Assert.NotEqual(time, Game.Text("GameInfoView", "txtMilliSecond").text);
    }
}
