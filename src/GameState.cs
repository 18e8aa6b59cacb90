/// <summary>
/// An empty enum with no named values.
/// </summary>
public enum GameState
{
}
