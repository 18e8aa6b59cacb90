/// <summary>
/// The five race modes, one per map in GameData.Maps, in this order.
/// </summary>
public enum GameMode
{
    Classics,
    LimitTime,
    OneVsOne,
    TestDrive,
    WeedOut
}
