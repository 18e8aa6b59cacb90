/*
 * A singleton holding the player; it adds coins and tickets with no checks and totals stars across
 * the maps.
 */
using System.Linq;

public class PlayerManager
{
    public static PlayerManager Instance = new PlayerManager();

    public Player player = new Player();

    /// <summary>
    /// 所有地图获得的星星
    /// </summary>
    public int Star
    {
        // Recomputed on every read: StarNum values of 3, 2, 0, 0, 0 give 5.
        get { return MapManager.Instance.mapList.Sum(map => map.StarNum); }
    }

    public void AddCoins(int coins)
    {
        player.Coins += coins;
    }

    public void AddTickets(int tickets)
    {
        player.Tickets += tickets;
    }
}
