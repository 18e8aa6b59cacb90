/// <summary>
/// Passes PlayerManager's current ticket count to its CarsView.
/// </summary>
public class CarsViewPresenter : ViewPresenterMono<CarsViewPresenter, CarsView>
{
    public void UpdateTickets()
    {
        ViewComponent.UpdateTickets(PlayerManager.Instance.player.Tickets);
    }
}
