/// <summary>
/// Fills its OverView with a race result, then calls ShowPanel.
/// </summary>
public class OverViewPresenter : ViewPresenterMono<OverViewPresenter, OverView>
{
    public void Show(OverArgs args)
    {
        ViewComponent.UpdateResult(args);
        ShowPanel();
    }
}
