/*
 * Runs trump selection as a state machine over four seat states and holds a pass counter that
 * those states read. EnterTrumpStateMachine resets the counter and enters the seat given modulo 4.
 * Each SwitchState exits the current seat and counts a pass. At four passes it deactivates the
 * current suite, and at eight it hands control back to the game's initialization state. It also
 * forwards suite and attacking-team changes, and reports whose turn it is from the dealer and the
 * counter.
 */
using UnityEngine;

public class TrumpStateManager : MonoBehaviour
{
    [SerializeField] private TrumpFinderState trumpFinderState;
    [SerializeField] private AbsTrumpState currentState;
    [SerializeField] private AbsTrumpState player1State;
    [SerializeField] private AbsTrumpState player2State;
    [SerializeField] private AbsTrumpState player3State;
    [SerializeField] private AbsTrumpState player4State;
    [SerializeField] private float waitTime;
    [SerializeField] private GameStateManager gameStateManager;
    [SerializeField] private AbsGameState initializationState;
    [SerializeField] private AbsGameState playAloneState;
    [SerializeField] private int counter = 0;
    [SerializeField] private CardSuiteSetter cardSuiteSetter;
    public void EnterTrumpStateMachine(int firstState)
    {
        // Wraps the seat index; for example, 5 selects player2State.
        firstState = firstState % 4;
        // Each hand's trump selection counts its passes from zero.
        counter = 0;
        switch (firstState)
        {
            case 0:
                currentState = player1State;
                break;
            case 1:
                currentState = player2State;
                break;
            case 2:
                currentState = player3State;
                break;
            case 3:
                currentState = player4State;
                break;
        }
        currentState.EnterState(this);
    }
    public void SwitchState(AbsTrumpState nextState)
    {
        // The old state exits before the counter rises, so it hides the prompt it showed.
        currentState.ExitState(this);
        counter++;
        // At the fourth pass the current suite is deactivated before the next seat enters. That
        // seat sees counter 4 and shows the suit-selection prompt.
        if(counter == 4)
        {
            SelectFromRemainingCards();
        }
        // After eight passes nobody chose trump, so the game restarts from initialization.
        if(counter == 8)
        {
            gameStateManager.SwitchState(initializationState);
            counter = 0;
            return;
        }
        currentState = nextState;
        currentState.EnterState(this);
        
    }
    public void ExitCurrentState()
    {
        currentState.ExitState(this);
        // Cleared so that no state stays active until EnterTrumpStateMachine picks a new one.
        currentState = null;
    }
    public void SetCurrentCardSuite()
    {
        cardSuiteSetter.SetCurrentCardAsState();
    }
    public void SetAttackingTeam(AttackingTeam attackingTeam)
    {
        gameStateManager.GetCurrentGameData().SetAttackingTeam(attackingTeam);
    }
    public void SelectFromRemainingCards()
    {
        cardSuiteSetter.DeactivateCurrentSuite();
        Debug.Log("Selecting from remaining Cards");
    }
    public AbsTrumpState GetCurrentState()
    {
        return currentState;
    }
    public float GetWaitTime()
    {
        return waitTime;
    }
    public AttackingTeam GetAttackingTeam()
    {
        // Seats 0 and 2 form Team13, and seats 1 and 3 form Team24. For example, dealer 1 with
        // counter 0 gives seat 2, which is Team13.
        int currentPlayer = (gameStateManager.GetCurrentGameData().GetDealer() + counter + 1) % 4;

        if (currentPlayer % 2 == 0) 
        {
            return AttackingTeam.Team13;
        }
        return AttackingTeam.Team24;
    }

    public int GetPlayer()
    {
        // The seat whose turn it is, e.g. dealer 3 with counter 2 gives seat 2.
        return (gameStateManager.GetCurrentGameData().GetDealer() + counter + 1) % 4;
    }

    public int GetCounter()
    {
        return counter;
    }
    public GameStateManager GetGameStateManager()
    {
        return gameStateManager;
    }
    public void SetGameStateManager(GameStateManager gameStateManager)
    {
        this.gameStateManager = gameStateManager;
    }
    public void SwitchToPlayAloneState()
    {
        Debug.Log("Switch to play alone state.");
        // Hands control to the game-level play-alone state; the trump machine's current state is
        // not exited here.
        gameStateManager.SwitchState(playAloneState);
    }
}
