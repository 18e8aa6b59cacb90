/// <summary>
/// Shows a finished race's results. Awake fills TextDict and then adds OverViewPresenter.
/// UpdateResult writes each OverArgs value into the Text of the same name: minute 2, second 7 and
/// millisecond 0.5 give 02:07:50. Durations get one decimal, so 4 shows as 4.0.
/// </summary>
public class OverView : ViewMono
{
    protected override void Awake()
    {
        base.Awake();
        gameObject.AddComponent<OverViewPresenter>();
    }

    public void UpdateResult(OverArgs args)
    {
        TextDict["txtTime"].text = args.minute.ToString("00") + ":" + args.second.ToString("00") + ":" + (args.millisecond * 100).ToString("00");
        TextDict["txtRank"].text = args.rank.ToString();
        TextDict["txtStar"].text = args.star.ToString();
        TextDict["txtStarCoins"].text = args.starCoins.ToString();
        TextDict["txtFlyTime"].text = args.flyTime.ToString("0.0");
        TextDict["txtFlyCoins"].text = args.flyCoins.ToString();
        TextDict["txtNosTime"].text = args.NosTime.ToString("0.0");
        TextDict["txtNosCoins"].text = args.NosCoins.ToString();
        TextDict["txtSafeTime"].text = args.safeTime.ToString("0.0");
        TextDict["txtSafeCoins"].text = args.safeCoins.ToString();
        TextDict["txtAllCoins"].text = args.allCoins.ToString();
    }
}
