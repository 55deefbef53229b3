/// <summary>
/// The four suits of the deck; None while no suit is chosen or led.
/// </summary>
public enum CardSuite
{
    None,
    Diamond,
    Heart,
    Spade,
    Club
}
