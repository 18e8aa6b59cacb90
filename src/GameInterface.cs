/// <summary>
/// A singleton that forwards coin grants to PlayerManager.
/// </summary>
public class GameInterface
{
    public static GameInterface gameInterface = new GameInterface();

    public void AddCoins(int coins)
    {
        PlayerManager.Instance.AddCoins(coins);
    }
}
