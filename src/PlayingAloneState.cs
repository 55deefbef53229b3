/*
 * Shows the going-alone UI for the seat that the game data names as lone player, then waits for a
 * mode choice; that choice's callback moves the game to the round state. The seat index is stored,
 * so ExitState hides the same panel that entry showed.
 */
using UnityEngine;

public class PlayingAloneState : AbsGameState
{
    [SerializeField] private AbsGameState roundState;
    [SerializeField] private PlayingAloneShower playingAloneShower;

    [SerializeField] private GameStateManager gameStateManager;
    /// <summary>
    /// Holds -1 until entry; values outside 0 to 3 show and hide no panel.
    /// </summary>
    [SerializeField] private int alonePlayerIndex = -1;

    // Enter is called when the state is entered
    public override void EnterState(GameStateManager state)
    {
        DummyTextLogger.Instance.AddLog("Entering Playing Alone Game State");
        // Stored for SwitchToRoundState, which the UI calls without a manager argument.
        gameStateManager = state;
        CurrentGameData currentGameData = state.GetCurrentGameData();
        alonePlayerIndex = currentGameData.GetAlonePlayer();

        switch (alonePlayerIndex)
        {
            case 0:
                playingAloneShower.ShowPlayer1UI();
                break;
            case 1:
                playingAloneShower.ShowPlayer2UI();
                break;
            case 2:
                playingAloneShower.ShowPlayer3UI();
                break;
            case 3:
                playingAloneShower.ShowPlayer4UI();
                break;
            default:
                break;
        }

        // Registered after the panel is shown; the chosen mode triggers SwitchToRoundState.
        playingAloneShower.SetModeSelectedAction(SwitchToRoundState);
    }

    // Exit is called when the state exits
    public override void ExitState(GameStateManager state)
    {
        switch (alonePlayerIndex)
        {
            case 0: playingAloneShower.HidePlayer1UI(); break;
            case 1: playingAloneShower.HidePlayer2UI(); break;
            case 2: playingAloneShower.HidePlayer3UI(); break;
            case 3: playingAloneShower.HidePlayer4UI(); break;
            default:
                break;
        }
    }

    // Update is called once every frame
    public override void UpdateState(GameStateManager state)
    {

    }

    public void SwitchToRoundState(){
        gameStateManager.SwitchState(roundState);
    }
}
