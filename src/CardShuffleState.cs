using UnityEngine;

/// <summary>
/// Shuffles and deals, then waits in Update until the shuffler reports completion before moving to
/// trump selection.
/// </summary>
public class CardShuffleState : AbsGameState
{
    [SerializeField] private CardShuffler cardShuffler;
    [SerializeField] private AbsGameState trumpState;

    // Enter is called when the state is entered

    public override void EnterState(GameStateManager state)
    {
        DummyTextLogger.Instance.AddLog("Entering Shuffling Game State");
        cardShuffler.ShuffleCards();
        cardShuffler.DistributeCards();
    }

    // Exit is called when the state exits
    public override void ExitState(GameStateManager state)
    {
        // Clears the completion flag so the next deal waits for its own shuffle.
        cardShuffler.SetShuffleComplete(false);
    }

    // Update is called once every frame
    public override void UpdateState(GameStateManager state)
    {
        if(cardShuffler.ShuffleComplete()){
            state.SwitchState(trumpState);
        }
    }
}
