/// <summary>
/// A presenter for GameView that adds nothing to its base class.
/// </summary>
public class GameViewPresenter : ViewPresenterMono<GameViewPresenter, GameView>
{
}
