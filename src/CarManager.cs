/// <summary>
/// A singleton holding the selected car, which starts from GameData.Car's defaults.
/// </summary>
public class CarManager
{
    public static CarManager Instance = new CarManager();

    //当前选择的车辆
    public Car currentCar = GameData.Car();
}
