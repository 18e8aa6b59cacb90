/// <summary>
/// The player's coins, tickets and car-class locks; every class starts locked.
/// </summary>
public class Player
{
    public int Coins;
    //钻石
    public int Tickets;
    //车辆类别是否锁定
    public bool UrbanLocked = true;
    public bool ClubLocked = true;
    public bool ProfessionalLocked = true;
    public bool ClassicLocked = true;
}
