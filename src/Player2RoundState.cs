/*
 * Turn state for seat 1. On entry it marks seat 1 current, points the shared CardThrower at player
 * 2 and registers SwitchToRound3State as the throw-complete callback, without changing card
 * activation. After the throw, the callback records the leading suit when this card opened the
 * trick and passes the turn on, skipping a partner who sits out.
 */
using UnityEngine;

public class Player2RoundState : AbsRoundState
{
    [SerializeField] private AbsRoundState player3RoundState;
    [SerializeField] private AbsRoundState player4RoundState;
    [SerializeField] private RoundStateManager roundStateManager;

    //initiates when the player's turn is declared
    public override void EnterState(RoundStateManager roundStateManager)
    {
        Debug.Log("Entering Player 2 Round State");
        // Cached because the callback has no manager parameter.
        this.roundStateManager = roundStateManager;
        CardThrower cardThrower = roundStateManager.GetCardThrower();
        roundStateManager.SetCurrentPlayer(1);

        Player player = roundStateManager.GetGameStateManager().GetCurrentGameData().GetPlayer2();
        cardThrower.SetPlayer(1);
        cardThrower.SetPlayerRef(player);
        cardThrower.SetThrowComplete(SwitchToRound3State);
        cardThrower.InitializeCardThrowingList();
        roundStateManager.SetCardThrower(cardThrower);

    }

    //initiates when the player is exiting the turn
    public override void ExitState(RoundStateManager roundStateManager)
    {
    }

    //Update initializes every frame
    public override void UpdateState(RoundStateManager roundStateManager)
    {
    }

    public void SwitchToRound3State(){
        Debug.Log("Switching to Player 1");
        CurrentGameData currentGameData = roundStateManager.GetGameStateManager().GetCurrentGameData();
        bool playingAlone = currentGameData.IsPlayingAlone();
        RoundData roundData = roundStateManager.GetRoundData();
        if(playingAlone){
            // The card count is read before the manager increments it. A remainder of 0 (mod 3
            // when playing alone, mod 4 otherwise) means this card led, so its suit under the
            // current trump becomes the leading suit.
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
            roundStateManager.SwitchState(player3RoundState);

        }else{
            // Lone seat 0's partner is seat 2, so play skips to seat 3.
            if(currentGameData.GetAlonePlayer() == 0)
                roundStateManager.SwitchState(player4RoundState);
            else
                roundStateManager.SwitchState(player3RoundState);
        }
    }
}
