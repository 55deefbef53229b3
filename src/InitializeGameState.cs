/*
 * Runs at the start of each hand. It clears the attacking team, trump, middle cards and trick
 * scores, destroys every card held by the four players, picks the dealer, and then switches to the
 * next state from inside EnterState. On the first hand of a game the dealer comes from the
 * inspector or at random, and the rounds score is reset; on later hands the deal passes one seat
 * on.
 */
using UnityEngine;
using Random = UnityEngine.Random;
using Sirenix.OdinInspector;

public class InitializeGameState : AbsGameState
{

    [SerializeField] private AbsGameState nextState;
    [SerializeField] private bool overrideStarting;
    /// <summary>
    /// Inspector-chosen dealer seat, used only when overrideStarting is set on the first hand.
    /// </summary>
    [SerializeField, Range(0,3)] private int dealer;

    public override void EnterState(GameStateManager state){
        DummyTextLogger.Instance.AddLog("Entering Initialize Game State");
       CurrentGameData currentGameData = state.GetCurrentGameData();
       currentGameData.ResetAttackingTeam();
       currentGameData.ResetTrumpSuite();
       currentGameData.ResetMiddleCards();
       currentGameData.ResetTricksScore();

       //delete all the cards in the players
       Player player1 = currentGameData.GetPlayer1();
       Player player2 = currentGameData.GetPlayer2();
       Player player3 = currentGameData.GetPlayer3();
       Player player4 = currentGameData.GetPlayer4();


       player1.DeleteChildCards();
       player2.DeleteChildCards();
       player3.DeleteChildCards();
       player4.DeleteChildCards();

       
       currentGameData.ResetTricksScore();
       if(currentGameData.IsGameStart()){
           if(this.overrideStarting)
            currentGameData.SetDealer(dealer);
           else
            SelectDealer(state);
           
           
           
           currentGameData.ResetRoundsScore();
           currentGameData.SetIsGameStart(false);
       }else{
           int previousDealer = currentGameData.GetDealer();
           // Wraps around the four seats: dealer 3 gives (3+1)%4 = 0.
           currentGameData.SetDealer((previousDealer+1)%4);
       }
       state.SwitchState(nextState);
    }



    //Exit is called when the state exits
    public override void ExitState(GameStateManager state){
    }

    // Update is called once per frame
    public override void UpdateState(GameStateManager state){

    }

    // Select a random dealer

    public void SelectDealer(GameStateManager gameStateManager){
        // The integer overload of Random.Range excludes its upper bound, so the dealer is seat 0
        // to 3.
        int dealer = Random.Range(0, 4);
        gameStateManager.GetCurrentGameData().SetDealer(dealer);
    }
}
