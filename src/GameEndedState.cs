/*
 * Game-over state: on entry it logs which team the game data reports as winner, and on exit it
 * clears the game-start flag, the rounds score and the winning team.
 */
using UnityEngine;

public class GameEndedState : AbsGameState
{
    [SerializeField] AbsGameState initializeState;
    [SerializeField] GameStateManager stateManager;
    



    public override void EnterState(GameStateManager state){
        Debug.Log("Entering Game Ended state");
        // RoundStateManager sets the winning team before switching here; a value other than the
        // two teams logs nothing.
        AttackingTeam winningTeam = state.GetCurrentGameData().GetWinningTeam();
        if(winningTeam == AttackingTeam.Team13)
            Debug.Log("Team 13 Won");
        if(winningTeam == AttackingTeam.Team24)
            Debug.Log("Team 24 Won");
    }

    //Exit is called when the state exits
    public override void ExitState(GameStateManager state){
        CurrentGameData currentGameData = state.GetCurrentGameData();
        currentGameData.SetIsGameStart(false);
        currentGameData.ResetRoundsScore();
        currentGameData.ResetWinningTeam();
    }

    //Update is called once per frame
    public override void UpdateState(GameStateManager state){

    }


    public void RestartGame(){

    }
}
