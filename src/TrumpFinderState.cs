/*
 * Starts trump selection: it activates the trump state manager, clears the game-start flag and
 * begins the trump machine at the seat after the dealer; exit deactivates the manager again.
 */
using UnityEngine;

public class TrumpFinderState : AbsGameState
{
    [SerializeField] private CurrentGameData gameData;
    [SerializeField] private TrumpStateManager trumpStateManager;
    [SerializeField] private GameStateManager stateManager;

    public override void EnterState(GameStateManager state)
    {
        DummyTextLogger.Instance.AddLog("Entering TrumpFinder Game State");
        stateManager = state;
        trumpStateManager.gameObject.SetActive(true);
        gameData = state.GetCurrentGameData();
        int dealer = gameData.GetDealer();
        gameData.SetIsGameStart(false);


        // Passed as dealer + 1; for example, dealer 2 gives seat 3.
        trumpStateManager.EnterTrumpStateMachine(dealer + 1);
    }

    public override void ExitState(GameStateManager state)
    {
        trumpStateManager.gameObject.SetActive(false);
    }

    public override void UpdateState(GameStateManager state)
    {

    }
}
