/*
 * Turn state for seat 0. On entry it marks seat 0 current, points the shared CardThrower at player
 * 1, registers SwitchState as the throw-complete callback and enables the legal cards; unlike the
 * other seat states, it handles card activation itself. Once the throw completes, SwitchState
 * records the leading suit if this card opened the trick, disables the hand and moves to the next
 * seat that takes part.
 */
using System.Collections.Generic;
using UnityEngine;

public class Player1RoundState : AbsRoundState
{
    /// <summary>
    /// player3RoundState is the target only when seat 3 plays alone and seat 1 sits out.
    /// </summary>
    [SerializeField] private AbsRoundState player2RoundState;
    [SerializeField] private AbsRoundState player3RoundState;
    [SerializeField] private RoundStateManager roundStateManager;

    //initiates when the player is turn
    public override void EnterState(RoundStateManager roundStateManager)
    {
        Debug.Log("Entering Player 1 Round State.");
        // Cached for the throw-complete callback, which receives no manager argument.
        this.roundStateManager = roundStateManager;
        roundStateManager.SetCurrentPlayer(0);
        CardThrower cardThrower = roundStateManager.GetCardThrower();
        Player player = roundStateManager.GetGameStateManager().GetCurrentGameData().GetPlayer1();

        cardThrower.SetPlayer(0);
        cardThrower.SetPlayerRef(player);
        // Set before the throw list is prepared; SwitchState runs once this seat's card is thrown.
        cardThrower.SetThrowComplete(SwitchState);
        cardThrower.InitializeCardThrowingList();
        roundStateManager.SetCardThrower(cardThrower);
        ActivatePlayer1Cards();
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
        CurrentGameData gameData = roundStateManager.GetGameStateManager().GetCurrentGameData();
        int tricks = roundStateManager.GetTricksCounter();
        // Read before RoundStateManager.SwitchState raises it: a multiple of the cards per trick
        // means this card opened the trick and its suit is led.
        if(tricks%(gameData.IsPlayingAlone() ? 3 : 4) == 0)
            gameData.SetLeadingSuite(CardFunctions.GetSuiteOfCard(roundStateManager.GetRoundData().GetLastThrownCard(), gameData.GetTrumpSuite()));
        // Disabled before switching so the hand stays inert during the other seats' turns.
        DeactivatePlayer1Cards();
        if(!gameData.IsPlayingAlone()){
            Debug.Log("Moving to Player 2 Round State");
            roundStateManager.SwitchState(player2RoundState);
        }else{
            // Lone seat 3's partner is (3+2)%4 = 1, so seat 1 is skipped and seat 2 plays next.
            if(gameData.GetAlonePlayer() == 3)
                roundStateManager.SwitchState(player3RoundState);
            else
                roundStateManager.SwitchState(player2RoundState);
        }
        
    }


    /// <summary>
    /// Enables only the cards player 1 may legally throw at this point in the trick.
    /// </summary>
    public void ActivatePlayer1Cards(){

        CurrentGameData currentGameData = roundStateManager.GetGameStateManager().GetCurrentGameData();
        Player player = currentGameData.GetPlayer1();
        List<Card> cards = player.GetCards();
        int tricks = roundStateManager.GetTricksCounter();
        bool playingAlone = currentGameData.IsPlayingAlone();
        bool activateAllCards = false;
        // A card count at a multiple of the trick size means seat 0 leads, so every card is
        // allowed; for example, a count of 8 with four players.
        if(!playingAlone){
            if(tricks%4 == 0)
                activateAllCards = true;
        }else{
            if(tricks%3 == 0)
                activateAllCards = true;
        }


        CardSuite trumpSuite = currentGameData.GetTrumpSuite();
        CardSuite leadingSuite = currentGameData.GetLeadingSuite();
        if(!activateAllCards){
            

            
            // Otherwise CanBeThrown gives one flag per card from the leading and trump suits, and
            // each card is enabled or disabled to match; null slots are skipped.
            List<bool> result = CardFunctions.CanBeThrown(leadingSuite, trumpSuite, cards);

            for(int i = 0; i < result.Count; i++){
                if(cards[i] != null){
                    if(result[i]){
                        cards[i].ActivateCard();
                    }else{
                        cards[i].DeactivateCard();
                    }
                }
            }
            
        }else{
            Debug.Log("Activate all cards is true");
            for(int i = 0; i < player.GetCards().Count; i++){
                if(cards[i] != null){
                    cards[i].ActivateCard();
                }
            }
        }
    }
    /// <summary>
    /// Disables every non-null card in player 1's hand.
    /// </summary>
    public void DeactivatePlayer1Cards(){
        Player player = roundStateManager.GetGameStateManager().GetCurrentGameData().GetPlayer1();
        List<Card> cards = player.GetCards();
        for(int i = 0; i < player.GetCards().Count; i++){
            if(cards[i] != null){
                cards[i].DeactivateCard();
            }
        }
    }
}
