/// <summary>
/// The way a seat throws its cards onto the playing area.
/// </summary>
public enum CardThrowDirection
{
    Up,
    Down,
    Left,
    Right
}
