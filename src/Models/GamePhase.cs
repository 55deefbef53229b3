namespace Models
{
    /// <summary>
    /// The phases of a hand, in the order GameplayActions lists them.
    /// </summary>
    public enum GamePhase
    {
        Dealing,
        TrumpSelection,
        Playing,
        TrickResolution,
        Scoring
    }
}
