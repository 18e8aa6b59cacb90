/// <summary>
/// Copies the player's coins and tickets from PlayerManager into its ShopView.
/// </summary>
public class ShopViewPresenter : ViewPresenterMono<ShopViewPresenter, ShopView>
{
    public void UpdateCoinsTickets()
    {
        ViewComponent.UpdateCoinsTickets(PlayerManager.Instance.player.Coins, PlayerManager.Instance.player.Tickets);
    }
}
