/// <summary>
/// A view with no Texts of its own; Awake fills TextDict, then adds GameViewPresenter.
/// </summary>
public class GameView : ViewMono
{
    protected override void Awake()
    {
        base.Awake();
        gameObject.AddComponent<GameViewPresenter>();
    }
}
