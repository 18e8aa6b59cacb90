/*
 * Runs a race through GameMgr. Awake registers the instance and constructs a GameMgr only when
 * GameMgr.Instance is null. Start hands GameMgr the player car and its AI controller, then calls
 * InitPlayer, LoadMaps and GameStart in that order, and only then enables the car. Each Update
 * runs GameMgr's frame logic, then the distances, then the ranks.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 比赛场景的入口
/// </summary>
public class GamePlay : MonoBehaviour
{
    public static GamePlay Instance;
    //计算排名的路点
    public List<RCC_AIWaypointsContainer> points;
    //电脑车辆
    public List<RCC_AICarController> aiCars;
    //最后一圈的烟花
    public GameObject fire;
    //玩家车辆
    public RCC_CarControllerV3 playerCar;

    void Awake()
    {
        Instance = this;
        //整个游戏只有一个GameMgr 每局由LoadMaps重置
        if (GameMgr.Instance == null)
        {
            new GameMgr();
        }
    }

    void Start()
    {
        GameMgr.Instance.playerCarControll = playerCar;
        GameMgr.Instance.playerAICarControll = playerCar.GetComponent<RCC_AICarController>();
        GameMgr.Instance.InitPlayer();
        GameMgr.Instance.LoadMaps();
        GameMgr.Instance.GameStart();
        GameMgr.Instance.start = true;
        playerCar.enabled = true;
    }

    void Update()
    {
        GameMgr.Instance.GameUpdate();
        GameMgr.Instance.CalcuCarsDis();
        GameMgr.Instance.CalcuCarsRank();
    }
}
