/// <summary>
/// One track's settings and saved progress: mode, laps, time limit, AI top speed, best time, stars,
/// lock state.
/// </summary>
public class Map
{
    public GameMode gameMode;
    //圈数
    public int lap;
    //限时模式的时间
    public float PassTime;
    public float aiMaxSpeed;
    //最好成绩
    public int BestMinute;
    public int BestSecond;
    public float BestMillisecond;
    //获得的星星
    public int StarNum;
    public bool Locked;
    //解锁所需星星
    public int StarLocked;
}
