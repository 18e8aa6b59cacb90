/// <summary>
/// A shop view that shows coins and tickets in the Texts named by its constants; Awake fills
/// TextDict before adding ShopViewPresenter.
/// </summary>
public class ShopView : ViewMono
{
    public const string txtCoins = "txtCoins";
    public const string txtTickets = "txtTickets";

    protected override void Awake()
    {
        base.Awake();
        gameObject.AddComponent<ShopViewPresenter>();
    }
    public void UpdateCoinsTickets(int coins, int tickets)
    {
        TextDict[txtCoins].text = coins.ToString();
        TextDict[txtTickets].text = tickets.ToString();
    }
}
