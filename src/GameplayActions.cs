/// <summary>
/// Groups the actions of a hand into private nested enums by phase: dealing, trump selection,
/// playing, trick resolution and scoring. They are usable only inside this class.
/// </summary>
public class GameplayActions
{
    private enum PhaseDealing
    {
        DealCards,
        RevealUpCards
    }

    private enum PhaseTrumpSelection
    {
        OrderUp,
        PassOrder,
        PickUpCard,
        DiscardCard,
        CallTrump,
        PassCall,
        GoAlone
    }

    private enum PhasePlaying
    {
        PlayCard,
        LeadCard
    }

    private enum PhaseTrickResolution
    {
        WinTrick,
        CollectTrick
    }

    private enum PhaseScoring
    {
        ScoreHand,
        ScoreGame
    }
}
