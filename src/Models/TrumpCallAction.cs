namespace Models
{
    /// <summary>
    /// A player's answer while trump is being chosen.
    /// </summary>
    public enum TrumpCallAction
    {
        Pass,
        OrderUp,
        PassOrder,
        PickUpCard,
        DiscardCard,
        CallTrump,
        PassCall,
        GoAlone
    }
}
