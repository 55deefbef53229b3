namespace Models
{
    /// <summary>
    /// The moves of a hand, as GameplayActions names them per phase; None before any move.
    /// </summary>
    public enum GameAction
    {
        None,
        DealCards,
        RevealUpCards,
        OrderUp,
        PassOrder,
        PickUpCard,
        DiscardCard,
        CallTrump,
        PassCall,
        GoAlone,
        PlayCard,
        LeadCard,
        WinTrick,
        CollectTrick,
        ScoreHand,
        ScoreGame
    }
}
