/// <summary>
/// A pause view that shows the camera mode in the Text named by its constant.
/// </summary>
public class PauseView : ViewMono
{
    public const string txtCamera = "txtCamera";

    protected override void Awake()
    {
        base.Awake();
        gameObject.AddComponent<PauseViewPresenter>();
    }
    public void UpdateCamera(string mode)
    {
        TextDict[txtCamera].text = mode;
    }
}
