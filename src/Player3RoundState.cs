/*
 * Turn state for seat 2. On entry it marks seat 2 current, aims the shared CardThrower at player 3
 * and registers SwitchState as the throw-complete callback. When the throw completes, SwitchState
 * sets the leading suit if this card started the trick, then hands the turn to seat 3, or to seat
 * 0 when seat 3 sits out.
 */
using UnityEngine;

public class Player3RoundState : AbsRoundState
{
    [SerializeField] private AbsRoundState player4RoundState;
    [SerializeField] private AbsRoundState player1RoundState;
    [SerializeField] private RoundStateManager roundStateManager;

    //initiates when the player's turn is declared
    public override void EnterState(RoundStateManager roundStateManager)
    {
        Debug.Log("Entering Player 3 Round State");
        // Kept so the parameterless callback can reach the manager.
        this.roundStateManager = roundStateManager;
        roundStateManager.SetCurrentPlayer(2);
        CardThrower cardThrower = roundStateManager.GetCardThrower();
        Player player = roundStateManager.GetGameStateManager().GetCurrentGameData().GetPlayer3();

        cardThrower.SetPlayer(2);
        cardThrower.SetPlayerRef(player);
        cardThrower.SetThrowComplete(SwitchState);
        cardThrower.InitializeCardThrowingList();
        roundStateManager.SetCardThrower(cardThrower);

    }

    //initiates when exiting the turn
    public override void ExitState(RoundStateManager roundStateManager)
    {
    }

    //Update initializes every frame
    public override void UpdateState(RoundStateManager roundStateManager)
    {
    }

    public void SwitchState(){
        CurrentGameData currentGameData = roundStateManager.GetGameStateManager().GetCurrentGameData();
        bool playingAlone = currentGameData.IsPlayingAlone();
        if(playingAlone){
            // The counter is not yet incremented here. With 3 or 4 cards per trick, a remainder of
            // 0 marks the opening card; for example, a count of 6 when playing alone.
            if(roundStateManager.GetTricksCounter()%3 == 0){
                CardSuite firstCardSuite = CardFunctions.GetSuiteOfCard(roundStateManager.GetRoundData().GetLastThrownCard(), currentGameData.GetTrumpSuite());
                currentGameData.SetLeadingSuite(firstCardSuite);
            }
        }else{
            if(roundStateManager.GetTricksCounter()%4 == 0){
                CardSuite firstCardSuite = CardFunctions.GetSuiteOfCard(roundStateManager.GetRoundData().GetLastThrownCard(), currentGameData.GetTrumpSuite());
                currentGameData.SetLeadingSuite(firstCardSuite);
            }
        }
        if(playingAlone){
            // Lone seat 1's partner is (1+2)%4 = 3, so seat 3 is skipped.
            if(currentGameData.GetAlonePlayer() == 1)
                roundStateManager.SwitchState(player1RoundState);
            else
                roundStateManager.SwitchState(player4RoundState);
        }else{
            Debug.Log("Moving to Player 4 Round State");
            roundStateManager.SwitchState(player4RoundState);
        }
        
    }
}
