/// <summary>
/// Holds a car's current values; GameData.Car supplies defaults of 30, 200, 3000 and 2000.
/// </summary>
public class Car
{
    //氮气
    public float CurrentFuel;
    public float CurrentMaxSpeed;
    public float CurrentBrake;
    public float CurrentAcc;
}
