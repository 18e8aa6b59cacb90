/// <summary>
/// An empty enum, used as the first argument of ViewMono's OnSendMessage event.
/// </summary>
public enum ViewEvent
{
}
