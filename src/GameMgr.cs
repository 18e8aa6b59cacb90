/*
 * Runs one race session of the racing game. LoadMaps resets the per-race counters and gathers the
 * AI cars and the player into one cars list. InitPlayer applies the selected car's stats, and
 * GameStart lets the AI cars drive. While start is true, GameUpdate advances nitrous, airtime,
 * safe-driving time and the race clock each frame. Ranking ends the race on lap count, or in
 * WeedOut mode by removing the last-placed car every 20 seconds. GameOver turns the clock, rank
 * and stored times into stars, coins, a best time and unlocks, then hands the player car to AI.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A plain class rather than a MonoBehaviour, so nothing here runs by itself; every per-frame
/// effect depends on outside code calling GameUpdate.
/// </summary>
public class GameMgr
{
    //单例模式
    public static GameMgr Instance;
    public static AdGetType gt;
    //是否开始游戏
    public bool start = false;
    //开始游戏时玩家载具
    public RCC_CarControllerV3 playerCarControll;

    /// <summary>
    /// AI controller on the player's own car. It is appended to cars so ranking and elimination
    /// treat the player like an opponent, and its rank and lap drive the HUD, the lap finish and
    /// the results.
    /// </summary>
    public RCC_AICarController playerAICarControll;
    //是否开启氮气
    public bool useFuel = false;
    //氮气时间
    public float fuelTime = 0f;
    //氮气消耗率
    public float decliningrate = 0f;
    //初始发动机转速
    public float maxEngineRPM = 0f;
    //镜头到高速时视口
    public float cameraMaxFov = 0f;
    //游戏是否结束
    public bool over;
    //是否显示宝箱指示
    public bool isShowSign;
    //五角星
    private int star = 0;
    //飞行时间
    private float flyTime = 0;
    /// <summary>
    /// Race total of airtime used for fly coins, unlike flyTime, which restarts on each landing.
    /// </summary>
    private float flyAllTime = 0;
    //安全时间
    private float safeTime = 0;
    /// <summary>
    /// Race total of safe-driving time, used for safe coins at GameOver.
    /// </summary>
    private float safeAllTime = 0;
    /// <summary>
    /// Counts every frame since LoadMaps reset it; safe-driving time only accrues once this passes
    /// 30 seconds.
    /// </summary>
    public float safeTimer = 0;
    //氮气时间
    private float useFuelTime = 0;
    /// <summary>
    /// Race total of nitrous time for coins, while useFuelTime covers only the current burst.
    /// </summary>
    private float useFuelAllTime = 0;
    //过关时间
    private float passTime;
    //时间
    private int minute = 0;
    /// <summary>
    /// Together with minute and millisecond, the race time in seconds is minute * 60 + second +
    /// millisecond.
    /// </summary>
    private int second = 0;
    /// <summary>
    /// Fraction of the current second, kept in [0, 1) rather than counted in thousandths; the HUD
    /// shows it times 100.
    /// </summary>
    private float millisecond = 0.0f;
    //游戏开始倒计时
    private float timer = 1;
    //保留一位小数点
    private string oneDecimal = "0.0";
    //镜头抖动角度
    private Vector3 shakeAngle = Vector3.zero;
    //玩家头部
    public Transform PlayCarHead;
    //用来计算排名的路点
    public RCC_AIWaypointsContainer points;
    //存储电脑的list
    public List<RCC_AICarController> cars;
    //分隔符
    private string separator = ":";
    //判断时间显示
    private bool mapFirst = false;

    //模糊效果
    private RadialBlurEffect2 rbe;
    //控制抖动的变量
    private float shakeWeight;
    //玩家排名
    private int rankTemp = 0;
    //玩家已走圈数
    private int lapTemp = 0;
    //淘汰计时
    private int weedOutTimer = 0;

    /// <summary>
    /// Each construction overwrites the static Instance, so GameMgr.Instance refers to the most
    /// recently built object.
    /// </summary>
    public GameMgr()
    {
        Instance = this;
    }

    /// <summary>
    /// 游戏状态
    /// </summary>
    /// <value>The state of the game.</value>
    public GameState GameState { get; set; }

    /// <summary>
    /// 加载Maps有关资源
    /// </summary>
    public void LoadMaps()
    {
        // Frees loaded resources first, then clears the race counters below so a new race does not
        // inherit the previous one's time, stars or bonus times.
        ResManager.Instance.UnLoadAll();
        //重置本局数据
        cars = new List<RCC_AICarController>();
        star = 0;
        minute = 0;
        second = 0;
        millisecond = 0f;
        lapTemp = 0;
        rankTemp = 0;
        over = false;
        timer = 1f;
        flyTime = 0f;
        flyAllTime = 0f;
        safeTime = 0f;
        safeAllTime = 0f;
        // safeTimer must restart here because safe-driving time only counts 30 seconds after this
        // point.
        safeTimer = 0f;
        useFuelTime = 0f;
        useFuelAllTime = 0f;
        // Restarts the 20-second elimination countdown used in WeedOut mode.
        weedOutTimer = 0;
        mapFirst = false;
        //游戏显示计时
        passTime = MapManager.Instance.currentMap.PassTime;
        //获取所走的点
        points = GamePlay.Instance.points[0];
        // An all-zero best time means the map has no record. mapFirst then makes GameOver store
        // this run without comparing, and the clock mirrors into the best-time fields.
        if (MapManager.Instance.currentMap.BestSecond == 0 && MapManager.Instance.currentMap.BestMillisecond == 0 && MapManager.Instance.currentMap.BestMinute == 0)
        {
            mapFirst = true;
        }
        //物体池
        PoolManager.Instance.InitAllPool();
        //恢复初始状态
        playerCarControll.rigid.isKinematic = false;
        //获取电脑车辆数量
        cars = GamePlay.Instance.aiCars;
        // Each AI car gets the map's AI top speed and has its car controller disabled, so it stays
        // still until GameStart enables it.
        for (int i = 0; i < cars.Count; i++)
        {
            //电脑速度和当前地图最大速度一致
            cars[i].maximumSpeed = MapManager.Instance.currentMap.aiMaxSpeed;
            cars[i].carController.enabled = false;

        }
        //加上玩家车辆
        cars.Add(playerAICarControll);
        //不能控制
        playerCarControll.enabled = false;
        //显示车辆数量
        ViewPresenterMono<GameInfoViewPresenter, GameInfoView>.Instance.Show(MapManager.Instance.currentMap.BestMinute, MapManager.Instance.currentMap.BestSecond, MapManager.Instance.currentMap.BestMillisecond, 1, cars.Count, MapManager.Instance.currentMap.lap);
        // Limited-time maps show the allowed time. WeedOut maps hide the lap counter and show the
        // elimination countdown panel instead.
        if (MapManager.Instance.currentMap.gameMode == GameMode.LimitTime)
        {

            ViewPresenterMono<GameInfoViewPresenter, GameInfoView>.Instance.ShowLimitTime(passTime);
        }
        else if (MapManager.Instance.currentMap.gameMode == GameMode.WeedOut)
        {
            ViewPresenterMono<GameInfoViewPresenter, GameInfoView>.Instance.ViewComponent.txtLap.gameObject.SetActive(false);
            ViewPresenterMono<GameInfoViewPresenter, GameInfoView>.Instance.ViewComponent.txtNextEliminationTime.transform.parent.gameObject.SetActive(true);
        }
        // Cached blur effect from the camera. UseFuel and PlayerUseFuel switch it, so LoadMaps has
        // to run before nitrous is used.
        rbe = RCC_Camera.Instance.cam.GetComponent<RadialBlurEffect2>();

    }

    /// <summary>
    /// 初始化玩家
    /// </summary>
    public void InitPlayer()
    {
        //变成不开始
        menuBack = false;
        // start stays false here, so GameUpdate does nothing until other code sets it.
        start = false;
        useFuel = false;
        decliningrate = 0f;
        // Nitrous starts at the car's stored fuel value. On the bar scale used throughout,
        // fillAmount is fuelTime / 30, so 30 is full and 15 is half.
        fuelTime = CarManager.Instance.currentCar.CurrentFuel;
        // Speed, brake and torque come from the selected car's current values; PlayerUseFuel reads
        // the same values back when nitrous ends.
        playerCarControll.maxspeed = CarManager.Instance.currentCar.CurrentMaxSpeed;
        playerCarControll.brakeTorque = CarManager.Instance.currentCar.CurrentBrake;
        playerCarControll.engineTorque = CarManager.Instance.currentCar.CurrentAcc;
        // Saves the base RPM limit before any boost. UseFuel adds 1000 per level and PlayerUseFuel
        // restores this saved value, so InitPlayer must run before UseFuel.
        maxEngineRPM = playerCarControll.maxEngineRPM;
        PlayCarHead = playerCarControll.carHead;
        //设置摄像机
        ViewPresenterMono<PauseViewPresenter, PauseView>.Instance.SetController();
        ViewPresenterMono<PauseViewPresenter, PauseView>.Instance.SetCamera();
        //人靠在地上
        playerCarControll.rigid.isKinematic = true;
        // From here on, input and the follow camera both target this car.
        InputSystem.inputSystem.carController = playerCarControll;
        //摄像机跟着玩家
        RCC_Camera.Instance.playerCar = playerCarControll.transform;
        //氮气满
        ViewPresenterMono<GameInfoViewPresenter, GameInfoView>.Instance.ViewComponent.imgFuel.fillAmount = fuelTime / 30f;
        //一开始油门全开
        playerCarControll.gasInput = 1f;


    }
    public bool menuBack = true;

    /// <summary>
    /// 游戏开始
    /// </summary>
    public void GameStart()
    {

        //放开摄像机
        RCC_Camera.Instance.cam.enabled = true;
        //看到电脑自动跑起来
        for (int i = 0; i < cars.Count; i++)
        {
            // The loop also reaches the player's entry that LoadMaps appended, so the player's AI
            // is switched off only after the loop. Reversing the order would leave the AI enabled
            // on the player car.
            cars[i].enabled = true;
            cars[i].carController.enabled = true;
        }
        //玩家AI不能起作用
        playerAICarControll.enabled = false;
    }
    /// <summary>
    /// 游戏更新
    /// </summary>
    public void GameUpdate()
    {
        // Nothing advances until start is true, including the race clock, which is reached only
        // through PlayerUseFuel.
        if (start)
        {
            //玩家车辆状态更新
            PlayerUseFuel();
            PlayerFly();
            PlayerSafeDrive();
        }
    }
    /// <summary>
    /// 游戏结束
    /// </summary>
    public void GameOver()
    {
        // Distances are computed before ranks. CalculateStar runs before CalculateCoins because
        // the coin totals read star.
        CalcuCarsDis();
        CalcuCarsRank();
        //获取游戏星星数量 并显示在结束界面
        CalculateStar();
        CalculateCoins();
        //没有记录或者比记录快才更新最好成绩
        if (mapFirst || minute * 60 + second + millisecond < MapManager.Instance.currentMap.BestMinute * 60 + MapManager.Instance.currentMap.BestSecond + MapManager.Instance.currentMap.BestMillisecond)
        {
            // Times compare as total seconds. For example, 1 min 5 s with millisecond 0.3 gives
            // 65.3, which beats a stored 1:06.0 (66.0) and replaces it.
            MapManager.Instance.currentMap.BestMinute = minute;
            MapManager.Instance.currentMap.BestSecond = second;
            MapManager.Instance.currentMap.BestMillisecond = millisecond;
        }
        //由电脑控制
        playerCarControll.AIController = true;
        // After the finish the player's car keeps driving under its AI controller, while the input
        // system is turned off.
        playerCarControll.GetComponent<RCC_AICarController>().enabled = true;
        ViewPresenterMono<GameInfoViewPresenter, GameInfoView>.Instance.HidePanel();
        ViewPresenterMono<GameViewPresenter, GameView>.Instance.HidePanel();
        InputSystem.inputSystem.enabled = false;
        //本局结束 ContinueGame恢复
        over = true;
        // The over flag and the inactive GamePlay object are what ContinueGame reverses.
        GamePlay.Instance.gameObject.SetActive(false);
    }
    /// <summary>
    /// 暂停游戏
    /// </summary>
    /// <param name="isPause">If set to <c>true</c> is pause.</param>
    public void GamePause(bool isPause)
    {
        // True shows both HUD panels and sets timeScale to 1. False hides them and sets timeScale
        // to 0, which makes Time.deltaTime zero and stops every timer in this class.
        if (isPause)
        {
            //如果是暂停 显示操纵杆
            ViewPresenterMono<GameViewPresenter, GameView>.Instance.ShowPanel();
            //静态数字面板显示
            ViewPresenterMono<GameInfoViewPresenter, GameInfoView>.Instance.ShowPanel();
            //让游戏流逝时间开始
            UnityEngine.Time.timeScale = 1f;
        }
        else
        {
            ViewPresenterMono<GameViewPresenter, GameView>.Instance.HidePanel();
            ViewPresenterMono<GameInfoViewPresenter, GameInfoView>.Instance.HidePanel();
            UnityEngine.Time.timeScale = 0f;
        }

    }

    /// <summary>
    /// 继续游戏
    /// </summary>
    public void ContinueGame()
    {
        // Undoes GameOver's deactivation and over flag, and lets physics move the player's
        // rigidbody again.
        GamePlay.Instance.gameObject.SetActive(true);
        over = false;
        playerCarControll.rigid.isKinematic = false;

    }

    /// <summary>
    /// 游戏车辆
    /// </summary>
    void PlayerUseFuel()
    {
        if (useFuel)
        {
            //油剩余
            if (fuelTime > 0)
            {
                // Camera shake happens only while the rear-left wheel is grounded, speed is above
                // 100 and the camera is in TPS mode. shakeWeight rises by 2 per second, reaching 1
                // after 0.5 s, and resets only when nitrous runs out.
                if (playerCarControll.RearLeftWheelCollider.isGrounded && playerCarControll.CurrentSpeed > 100 && RCC_Camera.Instance.cameraMode == RCC_Camera.CameraMode.TPS)
                {
                    shakeWeight += Time.deltaTime * 2;
                    shakeWeight = Mathf.Clamp01(shakeWeight);
                    // Pitch jitter lies in [-0.3, 0.1] times the nitrous level, scaled by
                    // shakeWeight and then by speed / maxspeed. At level 2, full weight and half
                    // top speed, it stays within [-0.3, 0.1] degrees.
                    shakeAngle.x = Random.Range(-0.3f * decliningrate, 0.1f * decliningrate) * shakeWeight;
                    RCC_Camera.Instance.cam.transform.localEulerAngles = shakeAngle * playerCarControll.CurrentSpeed / playerCarControll.maxspeed;
                }
                //计算氮气的时间
                useFuelTime += Time.deltaTime;
                // Fuel drains at level * 1.5 per second. At level 2, a full 30 lasts 10 seconds;
                // at level 1 it lasts 20.
                useFuelAllTime += Time.deltaTime;
                //氮气逐渐消耗
                fuelTime -= Time.deltaTime * decliningrate * 1.5f;
                //显示图片
                ViewPresenterMono<GameInfoViewPresenter, GameInfoView>.Instance.ViewComponent.imgFuel.fillAmount = fuelTime / 30f;
                //摄像机到最大值也会缩小
                RCC_Camera.Instance.maximumFOV = Mathf.Lerp(RCC_Camera.Instance.maximumFOV, cameraMaxFov, Time.deltaTime * 5f);
                // The burst timer text is activated only when hidden, then shows the burst length
                // to one decimal, e.g. 3.27 as 3.3.
                if (!ViewPresenterMono<GameInfoViewPresenter, GameInfoView>.Instance.ViewComponent.txtFuelTime.gameObject.activeSelf)
                {
                    ViewPresenterMono<GameInfoViewPresenter, GameInfoView>.Instance.ViewComponent.txtFuelTime.gameObject.SetActive(true);
                }
                //显示保留一位小数显示
                ViewPresenterMono<GameInfoViewPresenter, GameInfoView>.Instance.ViewComponent.txtFuelTime.text = useFuelTime.ToString(oneDecimal);
            }
            else
            {
                // Once fuel is gone, the boosts are undone by reloading stored car values instead
                // of subtracting them, so the result is the same whichever level was reached.
                shakeWeight = 0;
                //没有氮气了
                useFuel = false;
                // Disabling blur and zeroing decliningrate lets the next UseFuel start again at
                // level 1.
                rbe.enabled = false;
                //消耗率归零
                decliningrate = 0f;

                playerCarControll.maxspeed = CarManager.Instance.currentCar.CurrentMaxSpeed;
                playerCarControll.engineTorque = CarManager.Instance.currentCar.CurrentAcc;
                playerCarControll.maxEngineRPM = maxEngineRPM;
                // Camera speedf goes back to 150 from the 100 that level 1 set.
                RCC_Camera.Instance.speedf = 150;
                playerCarControll.Flame1.SetActive(false);
                playerCarControll.Flame2.SetActive(false);
                //重置
                useFuelTime = 0;
                // The burst timer is hidden, and useFuelTime was zeroed above so the next burst
                // counts from zero.
                ViewPresenterMono<GameInfoViewPresenter, GameInfoView>.Instance.ViewComponent.txtFuelTime.gameObject.SetActive(false);
                playerCarControll.NOSSound.Stop();
            }



        }
        else
        {
            //氮气事件归零
            RCC_Camera.Instance.maximumFOV = Mathf.Lerp(RCC_Camera.Instance.maximumFOV, 70, Time.deltaTime * 5f);
            //开启飘逸速度恢复氮气
            if (playerCarControll.driftingNow && fuelTime < 30f)
            {
                // Without nitrous, the FOV limit eases back toward 70. Drifting while below 30
                // refills 2 units per second, so refilling 15 units takes 7.5 seconds of drifting.
                fuelTime += Time.deltaTime * 2f;
                ViewPresenterMono<GameInfoViewPresenter, GameInfoView>.Instance.ViewComponent.imgFuel.fillAmount = fuelTime / 30f;
            }
        }
        // The race clock and speed readout update from here, so they run only while GameUpdate
        // calls PlayerUseFuel.
        CalculateAndUpdateTime();
        //显示速度
        ViewPresenterMono<GameInfoViewPresenter, GameInfoView>.Instance.ViewComponent.txtCurrentSpeed.text = ((int)playerCarControll.CurrentSpeed).ToString();
    }

    /// <summary>
    /// 玩家飞行时间统计
    /// </summary>
    void PlayerFly()
    {
        //4个车轮不着地
        if (!playerCarControll.FrontLeftWheelCollider.isGrounded && !playerCarControll.FrontRightWheelCollider.isGrounded && !playerCarControll.RearLeftWheelCollider.isGrounded && !playerCarControll.RearRightWheelCollider.isGrounded && playerCarControll.CurrentSpeed > 60)
        {
            // Airtime counts only while all four wheels are off the ground above speed 60. flyTime
            // shows the current jump and resets on landing, and flyAllTime keeps the race total.
            flyTime += Time.deltaTime;
            flyAllTime += Time.deltaTime;
            if (!ViewPresenterMono<GameInfoViewPresenter, GameInfoView>.Instance.ViewComponent.txtFlyTime.gameObject.activeSelf)
            {
                ViewPresenterMono<GameInfoViewPresenter, GameInfoView>.Instance.ViewComponent.txtFlyTime.gameObject.SetActive(true);
            }
            ViewPresenterMono<GameInfoViewPresenter, GameInfoView>.Instance.ViewComponent.txtFlyTime.text = flyTime.ToString(oneDecimal);
        }
        else
        {
            //不在张着了飞行时间清0
            flyTime = 0;
            if (ViewPresenterMono<GameInfoViewPresenter, GameInfoView>.Instance.ViewComponent.txtFlyTime.gameObject.activeSelf)
            {
                ViewPresenterMono<GameInfoViewPresenter, GameInfoView>.Instance.ViewComponent.txtFlyTime.gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// 玩家安全驾驶时间
    /// </summary>
    void PlayerSafeDrive()
    {

        // After 30 seconds, any frame above speed 50 adds to safeTime. Nothing here resets
        // safeTime or hides its text, so it keeps growing for the whole race.
        safeTimer += Time.deltaTime;
        if (safeTimer > 30 && playerCarControll.CurrentSpeed > 50f)
        {
            safeTime += Time.deltaTime;
            safeAllTime += Time.deltaTime;
            if (!ViewPresenterMono<GameInfoViewPresenter, GameInfoView>.Instance.ViewComponent.txtSafeTime.gameObject.activeSelf)
            {
                ViewPresenterMono<GameInfoViewPresenter, GameInfoView>.Instance.ViewComponent.txtSafeTime.gameObject.SetActive(true);
            }

            ViewPresenterMono<GameInfoViewPresenter, GameInfoView>.Instance.ViewComponent.txtSafeTime.text = safeTime.ToString(oneDecimal);
        }
    }

    /// <summary>
    /// 设置模式为主视口或者驾驶舱
    /// </summary>
    public void SetCamera()
    {
        RCC_Camera.Instance.ChangeCamera();
    }

    /// <summary>
    /// 计算车辆距离
    /// </summary>
    public void CalcuCarsDis()
    {
        for (int i = 0; i < cars.Count; i++)
        {
            cars[i].CalculateDis();
        }
    }

    /// <summary>
    /// 计算车辆排名
    /// </summary>
    public void CalcuCarsRank()
    {
        for (int i = 0; i < cars.Count; i++)
        {
            // Each car ranks itself against the whole list, player included, before the HUD reads
            // the player's rank and lap.
            cars[i].CalculateRank(cars);
        }
        UpdateRankAndLapView();
    }

    /// <summary>
    /// 更新排名和小圈显示
    /// </summary>
    void UpdateRankAndLapView()
    {
        // HUD text is rewritten only when the rank or lap value changes.
        if (rankTemp != playerAICarControll.rank)
        {
            rankTemp = playerAICarControll.rank;
            ViewPresenterMono<GameInfoViewPresenter, GameInfoView>.Instance.ViewComponent.txtRank.text = rankTemp.ToString();
        }

        if (lapTemp != playerAICarControll.lap)
        {
            lapTemp = playerAICarControll.lap;
            // lap is zero-based and shown plus one. On a 3-lap map the player sees 1 to 3, and
            // reaching lap 3 calls GameOver, except in WeedOut mode.
            ViewPresenterMono<GameInfoViewPresenter, GameInfoView>.Instance.ViewComponent.txtLap.text = (1 + lapTemp).ToString();
            if (lapTemp >= MapManager.Instance.currentMap.lap && MapManager.Instance.currentMap.gameMode != GameMode.WeedOut)
            {
                GameOver();
            }
        }
        // On the last lap, once the next ranking waypoint is the second-to-last index (8 of 10
        // waypoints), the GamePlay fire object is shown.
        if (playerAICarControll.lap == MapManager.Instance.currentMap.lap - 1 && playerAICarControll.nextRankWaypoint == points.waypoints.Count - 2)
        {
            GamePlay.Instance.fire.SetActive(true);
        }

    }

    /// <summary>
    /// 时间流逝
    /// </summary>
    void CalculateAndUpdateTime()
    {

        if (start)
        {
            //增加毫秒
            millisecond += Time.deltaTime;
            // Carries whole seconds over: 0.98 plus a 0.05 frame gives 1.03, which becomes 0.03
            // with one more second. One second is carried per frame.
            if (millisecond >= 1f)
            {
                millisecond--;
                second++;
                // weedOutTimer counts whole seconds in every mode but is only checked in WeedOut
                // mode. There the HUD shows 20 - weedOutTimer, and at 20 one car is eliminated and
                // the count restarts.
                weedOutTimer++;
                //淘汰计时
                if (MapManager.Instance.currentMap.gameMode == GameMode.WeedOut)
                {

                    ViewPresenterMono<GameInfoViewPresenter, GameInfoView>.Instance.ViewComponent.txtNextEliminationTime.text = (20 - weedOutTimer).ToString();
                    if (weedOutTimer == 20)
                    {
                        WeedOut();
                        weedOutTimer = 0;
                    }
                }
                // At 60 seconds the minute rolls over. Without a stored record, the best-time
                // fields mirror the live clock.
                if (second >= 60)
                {
                    minute++;
                    //一分钟 秒重新计数
                    second = 0;
                    ViewPresenterMono<GameInfoViewPresenter, GameInfoView>.Instance.ViewComponent.txtMinute.text = (minute.ToString("00") + separator);
                    if (mapFirst)
                    {
                        ViewPresenterMono<GameInfoViewPresenter, GameInfoView>.Instance.ViewComponent.txtBestMinute.text = (minute.ToString("00") + separator);
                    }
                }
                ViewPresenterMono<GameInfoViewPresenter, GameInfoView>.Instance.ViewComponent.txtSecond.text = (second.ToString("00") + separator);
                if (mapFirst)
                {
                    ViewPresenterMono<GameInfoViewPresenter, GameInfoView>.Instance.ViewComponent.txtBestSecond.text = (second.ToString("00") + separator);
                }
            }
            // Shows hundredths of a second: a millisecond value of 0.456 prints as 46.
            ViewPresenterMono<GameInfoViewPresenter, GameInfoView>.Instance.ViewComponent.txtMilliSecond.text = (millisecond * 100).ToString("00");
            if (mapFirst)
            {
                ViewPresenterMono<GameInfoViewPresenter, GameInfoView>.Instance.ViewComponent.txtBestMilliSecond.text = (millisecond * 100).ToString("00");
            }
        }
    }
    /// <summary>
    /// 计算游戏金钱
    /// </summary>
    void CalculateCoins()
    {
        // Coins are star * 100, airtime * 5, nitrous time * 5 and safe time * 10. The casts
        // differ: 3.7 s of airtime gives (int)18.5 = 18, while 3.7 s of nitrous gives 3 * 5 = 15
        // because it truncates first.
        OverArgs overArgs = new OverArgs
        {
            minute=minute,
            second=second,
            millisecond=millisecond,
            rank=playerAICarControll.rank,
            star=star,
            starCoins=star*100,
            flyTime=flyAllTime,
            flyCoins= (int)(flyAllTime * 5f),
            NosTime=useFuelAllTime,
            NosCoins=(int)useFuelAllTime * 5,
            safeTime=safeAllTime,
            safeCoins=(int)safeAllTime * 10,
        };
        ViewPresenterMono<OverViewPresenter, OverView>.Instance.Show(overArgs);
        // The results screen receives the stats, then the player is credited with the total the
        // OverArgs value reports.
        PlayerManager.Instance.AddCoins(overArgs.allCoins);
    }
    /// <summary>
    /// 游戏结束计算星级
    /// </summary>
    void CalculateStar()
    {
        //地图保留最多的星星
        int bestStar = MapManager.Instance.currentMap.StarNum;
        // bestStar holds the previous best because each mode method below overwrites StarNum. The
        // Max afterwards restores it, so a 3-star map raced for 1 star still stores 3.
        switch (MapManager.Instance.currentMap.gameMode)
        {
            case GameMode.Classics: ClassicsAndWeedOutStar(); break;
            case GameMode.LimitTime: LimitTimeStar(); break;
            case GameMode.OneVsOne: OneVsOneAndTestDriveStar(); break;
            case GameMode.TestDrive: OneVsOneAndTestDriveStar(); break;
            case GameMode.WeedOut: ClassicsAndWeedOutStar(); break;
        }
        MapManager.Instance.currentMap.StarNum = Mathf.Max(bestStar, MapManager.Instance.currentMap.StarNum);
        //每次游戏结束判断明星数量是否改变导致解锁调车或者地图
        StarChange();
    }
    /// <summary>
    /// 经典模式
    /// </summary>
    void ClassicsAndWeedOutStar()
    {
        // Ranks 1, 2 and 3 give 3, 2 and 1 stars. Any other rank leaves star and StarNum
        // untouched, so star stays at the 0 set by LoadMaps.
        switch (playerAICarControll.rank)
        {
            case 1:
                star = 3;
                MapManager.Instance.currentMap.StarNum = 3;
                break;
            case 2:
                star = 2;
                MapManager.Instance.currentMap.StarNum = 2;
                break;
            case 3:
                star = 1;
                MapManager.Instance.currentMap.StarNum = 1;
                break;
        }
    }
    /// <summary>
    /// 两人对决模式
    /// </summary>
    void OneVsOneAndTestDriveStar()
    {
        // Rank 1 gives 3 stars and rank 2 gives none. The 0 written to StarNum is raised back by
        // the Max in CalculateStar.
        switch (playerAICarControll.rank)
        {
            case 1:
                star = 3;
                MapManager.Instance.currentMap.StarNum = 3;
                break;
            case 2:
                star = 0;
                MapManager.Instance.currentMap.StarNum = 0;
                break;
        }
    }
    /// <summary>
    /// 限时模式
    /// </summary>
    void LimitTimeStar()
    {
        // Stars depend on the seconds left. With passTime 120 and a 95.5 s run, 24.5 s remain,
        // giving 3 stars. From 10 up to 20 s left gives 2, from 0 up to 10 gives 1, and going over
        // the limit gives none.
        float useTime = minute * 60 + second + millisecond;
        float resTime = passTime - useTime;
        if (resTime >= 20.0f)
        {
            star = 3;
            MapManager.Instance.currentMap.StarNum = 3;
        }
        else if (resTime >= 10.0f)
        {
            star = 2;
            MapManager.Instance.currentMap.StarNum = 2;
        }
        else if (resTime >= 0.0f)
        {
            star = 1;
            MapManager.Instance.currentMap.StarNum = 1;
        }
    }
    /// <summary>
    /// 星数改变解锁对应车辆或者地图
    /// </summary>
    void StarChange()
    {
        // In this else-if chain, at most one car group unlocks per call, checked from
        // unlockStars[4] down to [1]. Each map is then checked separately against its own
        // StarLocked threshold.
        int playerStars = PlayerManager.Instance.Star;
        if (playerStars >= GameData.unlockStars[4] && PlayerManager.Instance.player.ClassicLocked)
        {
            PlayerManager.Instance.player.ClassicLocked = false;
        }
        else if (playerStars >= GameData.unlockStars[3] && PlayerManager.Instance.player.ProfessionalLocked)
        {
            PlayerManager.Instance.player.ProfessionalLocked = false;
        }
        else if (playerStars >= GameData.unlockStars[2] && PlayerManager.Instance.player.ClubLocked)
        {
            PlayerManager.Instance.player.ClubLocked = false;
        }
        else if (playerStars >= GameData.unlockStars[1] && PlayerManager.Instance.player.UrbanLocked)
        {
            PlayerManager.Instance.player.UrbanLocked = false;
        }
        for (int i = 0; i < MapManager.Instance.mapList.Count; i++)
        {
            if (playerStars >= MapManager.Instance.mapList[i].StarLocked && MapManager.Instance.mapList[i].Locked)
            {
                MapManager.Instance.mapList[i].Locked = false;
            }
        }
    }
    /// <summary>
    /// 淘汰模式 排名靠后的车辆被淘汰
    /// </summary>
    public void WeedOut()
    {
        // Finds the car with the largest rank value, keeping the first one on ties.
        int maxRankIndex = 0;
        for (int i = 0; i < cars.Count; i++)
        {
            if (cars[i].rank > cars[maxRankIndex].rank)
            {
                maxRankIndex = i;
            }
        }
        //最低排名不是玩家
        if (cars[maxRankIndex] != playerAICarControll)
        {
            // An opponent in last place is destroyed and removed from cars, and the car count text
            // is updated.
            Object.Destroy(cars[maxRankIndex].gameObject);
            cars.RemoveAt(maxRankIndex);
            ViewPresenterMono<GameInfoViewPresenter, GameInfoView>.Instance.ViewComponent.txtCarsNum.text = "/" + cars.Count;
            // The player is never removed here, so one remaining car means only the player is left
            // and the race ends; a last-placed player also ends it.
            if (cars.Count == 1)
            {
                GameOver();
            }
        }
        else
        {
            GameOver();
        }
    }
    /// <summary>
    /// 启动氮气车辆瞬间加速
    /// </summary>
    public void UseFuel()
    {
        // Nitrous needs at least 2 units of fuel. Each accepted call sets useFuel and restarts the
        // sound, with blur only if the setting allows.
        if (fuelTime < 2 )
        {
            return;
        }

        useFuel = true;
        if (SetManager.Instance.Blur)
        {
            rbe.enabled = true;
        }
        playerCarControll.NOSSound.volume = SetManager.Instance.SoundVolume;
        playerCarControll.NOSSound.Play();
        // Levels go 0 to 1 to 2. Each level adds +20 max speed, +1000 RPM, +3000 torque, a flame,
        // and a higher FOV target of 75 then 90. At level 2, later calls add no further boost.
        if (decliningrate == 0f)
        {
            decliningrate++;
            playerCarControll.maxspeed += 20;
            playerCarControll.maxEngineRPM += 1000;
            playerCarControll.engineTorque += 3000;
            playerCarControll.Flame2.SetActive(true);
            // PlayerUseFuel eases the camera's maximum FOV toward this target each frame while
            // nitrous burns.
            cameraMaxFov = 75f;
            RCC_Camera.Instance.speedf = 100;
            SoundManager.Instance.PlayAudio("Nos1");
        }
        else if (decliningrate == 1f)
        {
            decliningrate++;
            playerCarControll.maxspeed += 20;
            playerCarControll.maxEngineRPM += 1000;
            playerCarControll.engineTorque += 3000;
            playerCarControll.Flame1.SetActive(true);
            cameraMaxFov = 90f;
            SoundManager.Instance.PlayAudio("Nos2");
        }
    }

    /// <summary>
    /// 获取钻石
    /// </summary>
    /// <param name="str"></param>
    public void GetDia(string str)
    {
        // Maps a store product id to a ticket amount, shows a tip, and refreshes the cars and shop
        // ticket displays. Ids not listed do nothing.
        switch (str)
        {
            case StoreClass.diamonds100:
                ViewPresenterMono<TipViewPresenter, TipView>.Instance.UpdateTipMessage("Get 100 Diamonds");
                PlayerManager.Instance.AddTickets(100);
                ViewPresenterMono<CarsViewPresenter, CarsView>.Instance.UpdateTickets();
                ViewPresenterMono<ShopViewPresenter, ShopView>.Instance.UpdateCoinsTickets();
                break;
            case StoreClass.diamonds210:
                ViewPresenterMono<TipViewPresenter, TipView>.Instance.UpdateTipMessage("Get 210 Diamonds");
                PlayerManager.Instance.AddTickets(210);
                ViewPresenterMono<CarsViewPresenter, CarsView>.Instance.UpdateTickets();
                ViewPresenterMono<ShopViewPresenter, ShopView>.Instance.UpdateCoinsTickets();
                break;
            case StoreClass.diamonds340:
                ViewPresenterMono<TipViewPresenter, TipView>.Instance.UpdateTipMessage("Get 340 Diamonds");
                PlayerManager.Instance.AddTickets(340);
                ViewPresenterMono<CarsViewPresenter, CarsView>.Instance.UpdateTickets();
                ViewPresenterMono<ShopViewPresenter, ShopView>.Instance.UpdateCoinsTickets();
                break;
            case StoreClass.diamonds600:
                ViewPresenterMono<TipViewPresenter, TipView>.Instance.UpdateTipMessage("Get 600 Diamonds");
                PlayerManager.Instance.AddTickets(600);
                ViewPresenterMono<CarsViewPresenter, CarsView>.Instance.UpdateTickets();
                ViewPresenterMono<ShopViewPresenter, ShopView>.Instance.UpdateCoinsTickets();
                break;
            case StoreClass.diamonds950:
                ViewPresenterMono<TipViewPresenter, TipView>.Instance.UpdateTipMessage("Get 950 Diamonds");
                PlayerManager.Instance.AddTickets(950);
                ViewPresenterMono<CarsViewPresenter, CarsView>.Instance.UpdateTickets();
                ViewPresenterMono<ShopViewPresenter, ShopView>.Instance.UpdateCoinsTickets();
                break;
            case StoreClass.diamonds2000:
                ViewPresenterMono<TipViewPresenter, TipView>.Instance.UpdateTipMessage("Get 2000 Diamonds");
                PlayerManager.Instance.AddTickets(2000);
                ViewPresenterMono<CarsViewPresenter, CarsView>.Instance.UpdateTickets();
                ViewPresenterMono<ShopViewPresenter, ShopView>.Instance.UpdateCoinsTickets();
                break;
            case StoreClass.diamonds3500:
                ViewPresenterMono<TipViewPresenter, TipView>.Instance.UpdateTipMessage("Get 3500 Diamonds");
                PlayerManager.Instance.AddTickets(3500);
                ViewPresenterMono<CarsViewPresenter, CarsView>.Instance.UpdateTickets();
                ViewPresenterMono<ShopViewPresenter, ShopView>.Instance.UpdateCoinsTickets();
                break;
            case StoreClass.diamonds7500:
                ViewPresenterMono<TipViewPresenter, TipView>.Instance.UpdateTipMessage("Get 7500 Diamonds");
                PlayerManager.Instance.AddTickets(7500);
                ViewPresenterMono<CarsViewPresenter, CarsView>.Instance.UpdateTickets();
                ViewPresenterMono<ShopViewPresenter, ShopView>.Instance.UpdateCoinsTickets();
                break;
        }
    }

    private static Dictionary<string, int> bz;
}
