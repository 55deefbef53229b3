/*
 * Turn state for seat 3. Entering makes seat 3 current, sets the shared CardThrower to player 4
 * and registers SwitchToRound1State for when the throw finishes. That callback records the leading
 * suit if this card opened the trick and passes the turn to seat 0, or to seat 1 when seat 0 is
 * the lone player's partner and sits out.
 */
using UnityEngine;

public class Player4RoundState : AbsRoundState
{
    [SerializeField] private AbsRoundState player1State;
    [SerializeField] private AbsRoundState player2State;
    [SerializeField] private RoundStateManager roundStateManager;

    //initiates when player's turn is declared
    public override void EnterState(RoundStateManager roundStateManager)
    {
        Debug.Log("Entering Player 4 Round State");
        // Cached for the parameterless callback.
        this.roundStateManager = roundStateManager;
        CardThrower cardThrower = roundStateManager.GetCardThrower();
        roundStateManager.SetCurrentPlayer(3);
        Player player = roundStateManager.GetGameStateManager().GetCurrentGameData().GetPlayer4();
        cardThrower.SetPlayer(3);
        cardThrower.SetPlayerRef(player);
        // The manager's SwitchState, reached through this callback, is what counts this card.
        cardThrower.SetThrowComplete(SwitchToRound1State);
        cardThrower.InitializeCardThrowingList();
        roundStateManager.SetCardThrower(cardThrower);

    }

    //initiates when exiting the state
    public override void ExitState(RoundStateManager roundStateManager)
    {
    }

    //Update initiates every frame
    public override void UpdateState(RoundStateManager roundStateManager)
    {
    }

    public void SwitchToRound1State(){
        Debug.Log("Switching to Player 1");
        CurrentGameData currentGameData = roundStateManager.GetGameStateManager().GetCurrentGameData();
        bool playingAlone = currentGameData.IsPlayingAlone();
        RoundData roundData = roundStateManager.GetRoundData();
        if(playingAlone){
            // A remainder of 0 on the pre-increment card count means this seat led the trick; a
            // trick has 3 cards when playing alone and 4 otherwise.
            if(roundStateManager.GetTricksCounter()%3 == 0){
                CardSuite firstCardSuite = CardFunctions.GetSuiteOfCard(roundData.GetLastThrownCard(), currentGameData.GetTrumpSuite());
                currentGameData.SetLeadingSuite(firstCardSuite);
            }
        }else{

            if(roundStateManager.GetTricksCounter()%4 == 0){
                CardSuite firstCardSuite = CardFunctions.GetSuiteOfCard(roundData.GetLastThrownCard(), currentGameData.GetTrumpSuite());
                currentGameData.SetLeadingSuite(firstCardSuite);
            }
        }
        if(!playingAlone){
            Debug.Log("Moving to Player 1 State");
            roundStateManager.SwitchState(player1State);

        }else{
            // Lone seat 2's partner is seat 0, so the turn goes to seat 1.
            if(currentGameData.GetAlonePlayer() == 2)
                roundStateManager.SwitchState(player2State);
            else
                roundStateManager.SwitchState(player1State);
        }
        
    }
}
