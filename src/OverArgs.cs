/// <summary>
/// 一局的结果
/// </summary>
public class OverArgs
{
    public int minute;
    public int second;
    /// <summary>
    /// A fraction of a second; OverView multiplies it by 100 to get two digits.
    /// </summary>
    public float millisecond;
    public int rank;
    public int star;
    public int starCoins;
    public float flyTime;
    public int flyCoins;
    public float NosTime;
    public int NosCoins;
    public float safeTime;
    public int safeCoins;

    /// <summary>
    /// The sum of the four awards, so 30+10+5+15 = 75; the times add nothing.
    /// </summary>
    public int allCoins
    {
        get { return starCoins + flyCoins + NosCoins + safeCoins; }
    }
}
