/// <summary>
/// A view that shows the ticket count; Awake fills TextDict first, then adds CarsViewPresenter to
/// the same object.
/// </summary>
public class CarsView : ViewMono
{
    public const string txtTickets = "txtTickets";

    protected override void Awake()
    {
        base.Awake();
        gameObject.AddComponent<CarsViewPresenter>();
    }
    public void UpdateTickets(int tickets)
    {
        TextDict[txtTickets].text = tickets.ToString();
    }
}
