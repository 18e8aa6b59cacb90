/// <summary>
/// A singleton of settings: nitro blur on, sound volume at 1.
/// </summary>
public class SetManager
{
    public static SetManager Instance = new SetManager();

    //氮气时的模糊效果
    public bool Blur = true;
    public float SoundVolume = 1f;
}
