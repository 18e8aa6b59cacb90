/*
 * Gives fresh starting data. Maps returns a new list of five maps, one per GameMode in enum order,
 * and Car returns a new car with default stats. Because every call builds new objects, MapManager
 * and CarManager each own their copies.
 */
using System.Collections.Generic;

/// <summary>
/// 游戏初始数据
/// </summary>
public static class GameData
{
    //解锁车辆类别所需星星 下标1到4
    public static readonly int[] unlockStars = { 0, 3, 6, 9, 12 };

    /// <summary>
    /// Only map 0 starts unlocked; StarLocked rises 0, 3, 6, 9, 12 by index, and only LimitTime
    /// sets PassTime, at 60 s.
    /// </summary>
    public static List<Map> Maps()
    {
        return new List<Map>
        {
            new Map { gameMode = GameMode.Classics, lap = 2, aiMaxSpeed = 160f, Locked = false, StarLocked = 0 },
            new Map { gameMode = GameMode.LimitTime, lap = 2, PassTime = 60f, aiMaxSpeed = 160f, Locked = true, StarLocked = 3 },
            new Map { gameMode = GameMode.OneVsOne, lap = 2, aiMaxSpeed = 180f, Locked = true, StarLocked = 6 },
            new Map { gameMode = GameMode.TestDrive, lap = 1, aiMaxSpeed = 150f, Locked = true, StarLocked = 9 },
            new Map { gameMode = GameMode.WeedOut, lap = 9, aiMaxSpeed = 160f, Locked = true, StarLocked = 12 },
        };
    }

    public static Car Car()
    {
        return new Car { CurrentFuel = 30f, CurrentMaxSpeed = 200f, CurrentBrake = 3000f, CurrentAcc = 2000f };
    }
}
