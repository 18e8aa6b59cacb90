/*
 * Shows the race HUD: lap, rank, the timers, the best time, the speed and the nitro Image. Awake
 * runs ViewMono's Awake first so that TextDict is full, then keeps the Texts it needs as fields
 * and adds GameInfoViewPresenter, through which the HUD is filled. Every name it reads must exist
 * under the panel, hidden ones included.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameInfoView : ViewMono
{
    [HideInInspector]
    public Text txtLap, txtRank, txtCarsNum, txtMinute, txtSecond, txtMilliSecond, txtBestMinute, txtBestSecond, txtBestMilliSecond,
        txtCurrentSpeed, txtFuelTime, txtFlyTime, txtSafeTime, txtNextEliminationTime;

    //氮气
    [HideInInspector]
    public Image imgFuel;

    protected override void Awake()
    {
        base.Awake();
        txtLap = TextDict["txtLap"];
        txtRank = TextDict["txtRank"];
        txtCarsNum = TextDict["txtCarsNum"];
        txtMinute = TextDict["txtMinute"];
        txtSecond = TextDict["txtSecond"];
        txtMilliSecond = TextDict["txtMilliSecond"];
        txtBestMinute = TextDict["txtBestMinute"];
        txtBestSecond = TextDict["txtBestSecond"];
        txtBestMilliSecond = TextDict["txtBestMilliSecond"];
        txtCurrentSpeed = TextDict["txtCurrentSpeed"];
        txtFuelTime = TextDict["txtFuelTime"];
        txtFlyTime = TextDict["txtFlyTime"];
        txtSafeTime = TextDict["txtSafeTime"];
        txtNextEliminationTime = TextDict["txtNextEliminationTime"];
        // GetComponentsInChildren with true also finds inactive Images; with no Image at all, [0]
        // throws IndexOutOfRangeException.
        imgFuel = ViewObject.GetComponentsInChildren<Image>(true)[0];
        gameObject.AddComponent<GameInfoViewPresenter>();
    }

    /// <summary>
    /// 开局显示 最好成绩 排名 车辆数 圈数 计时归零
    /// </summary>
    public void UpdateInfo(int bestMinute, int bestSecond, float bestMillisecond, int rank, int carsCount, int laps)
    {
        // A best time of 1 min 5 s and 0.45 shows as "01:" "05:" "45".
        txtBestMinute.text = bestMinute.ToString("00") + ":";
        txtBestSecond.text = bestSecond.ToString("00") + ":";
        // bestMillisecond is taken as a fraction of a second: 0.456 × 100 = 45.6, which formats as
        // "46".
        txtBestMilliSecond.text = (bestMillisecond * 100).ToString("00");
        txtMinute.text = "00:";
        txtSecond.text = "00:";
        txtMilliSecond.text = "00";
        txtRank.text = rank.ToString();
        // With 4 cars this shows "/4" next to the rank.
        txtCarsNum.text = "/" + carsCount;
        txtLap.text = "1";
        TextDict["txtLaps"].text = "/" + laps;
    }

    public void UpdateLimitTime(float passTime)
    {
        // The cast drops the fraction first: 95.7 gives 95, then 95/60 = 1 and 95%60 = 35, which
        // shows as "01:35".
        TextDict["txtLimitTime"].text = ((int)passTime / 60).ToString("00") + ":" + ((int)passTime % 60).ToString("00");
        // The load hides this Text, and only this method shows it again.
        TextDict["txtLimitTime"].gameObject.SetActive(true);
    }
}
