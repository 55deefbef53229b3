/*
 * Plays out the cards of one hand, seat by seat. EnterStateMachine picks the first seat after the
 * dealer. Each seat state calls SwitchState once its card is thrown; that method exits the seat,
 * counts the card, and on a full trick ranks the played cards, credits the winning team with one
 * trick and gives the winner the next lead. After five tricks it converts trick counts into hand
 * points, adds them to the game score, and switches the outer game state machine to the ended
 * state once a team has 10 or more, otherwise back to initialization. Seat states reach shared
 * data through its getters, and the group and color methods report the selected group and the
 * active seat.
 */
using UnityEngine;

public class RoundStateManager : MonoBehaviour
{
    /// <summary>
    /// currentGroup starts at States, the first enum value; the SetTo methods change it, and each
    /// Show method reports whether its group is the one selected.
    /// </summary>
    public enum RoundStateManagerEnumState { States, Properties, References, Settings }
    private RoundStateManagerEnumState currentGroup;

    /// <summary>
    /// The seat state that receives Update calls; it is null after ExitCurrentState, which stops
    /// Update from running any seat.
    /// </summary>
    [SerializeField] private AbsRoundState currentState;

    [SerializeField] private AbsRoundState player1State;
    [SerializeField] private AbsRoundState player2State;
    [SerializeField] private AbsRoundState player3State;
    [SerializeField] private AbsRoundState player4State;
    [SerializeField] private GameStateManager gameStateManager;
    [SerializeField] private CardThrower cardThrower;
    /// <summary>
    /// Seat index 0 to 3; seat states set it on entry, and SwitchState sets it to a trick winner.
    /// </summary>
    [SerializeField] private int currentPlayer;
    /// <summary>
    /// Cards thrown this hand, one per SwitchState call: four per trick normally and three when
    /// someone plays alone, so 20 or 15 per hand.
    /// </summary>
    [SerializeField] private int tricksCounter;

    /// <summary>
    /// Completed tricks this hand; the hand is scored when this reaches 5.
    /// </summary>
    [SerializeField] private int roundsCounter;

    [SerializeField] private RoundData roundData;

    /// <summary>
    /// Outer game states chosen after a hand: initializeState for the next deal, gameEndedState
    /// when a team reaches 10.
    /// </summary>
    [SerializeField] private AbsGameState initializeState;
    [SerializeField] private AbsGameState gameEndedState;

    /// <summary>
    /// Colors returned by the seat color methods for the active seat and the inactive seats.
    /// </summary>
    [SerializeField] private Color currentStateColor = Color.green;
    [SerializeField] private Color normalColor = Color.white;
    [SerializeField] private float waitTime = .2f;

    public void SetToStates(){
        this.currentGroup = RoundStateManagerEnumState.States;
    }
    public void SetToProperties(){
        this.currentGroup = RoundStateManagerEnumState.Properties;
    }
    public void SetToReferences(){
        this.currentGroup = RoundStateManagerEnumState.References;
    }
    public void SetToSettings(){
        this.currentGroup = RoundStateManagerEnumState.Settings;
    }

    public bool ShowStates(){
        return this.currentGroup == RoundStateManagerEnumState.States;
    }
    public bool ShowProperties(){
        return this.currentGroup == RoundStateManagerEnumState.Properties;
    }
    public bool ShowReferences(){
        return this.currentGroup == RoundStateManagerEnumState.References;
    }
    public bool ShowSettings(){
        return this.currentGroup == RoundStateManagerEnumState.Settings;
    }


    /// <summary>
    /// Returns currentStateColor only when the active state is player1State and currentPlayer is
    /// also 0; the other three methods do the same for their own seat.
    /// </summary>
    public Color GetPlayer1StateColor(){
        if(currentState == player1State && currentPlayer == 0){
            return currentStateColor;
        }else{
            return normalColor;
        }
    }

    public Color Player2StateColor(){
        if(currentState == player2State && currentPlayer == 1){
            return currentStateColor;
        }else{
            return normalColor;
        }
    }

    public Color Player3StateColor(){
        if(currentState == player3State && currentPlayer == 2){
            return currentStateColor;
        }else{
            return normalColor;
        }
    }

    public Color Player4StateColor(){
        if(currentState == player4State && currentPlayer == 3){
            return currentStateColor;
        }else{
            return normalColor;
        }
    }

    public RoundData GetRoundData(){
        return roundData;
    }

    public void SetRoundData(RoundData roundData){
        this.roundData = roundData;
    }

    /// <summary>
    /// Clears the four played-card slots and the leading suit so the first trick starts empty, then
    /// gives the lead to the seat after the dealer, e.g. dealer 3 gives seat 0, or to the seat after
    /// that when it sits out.
    /// </summary>
    public void EnterStateMachine(){
        this.roundData.SetPlayer1Card(null);
        this.roundData.SetPlayer2Card(null);
        this.roundData.SetPlayer3Card(null);
        this.roundData.SetPlayer4Card(null);

        int dealer = this.gameStateManager.GetCurrentGameData().GetDealer();
        gameStateManager.GetCurrentGameData().SetLeadingSuite(CardSuite.None);
        // Example: dealer 1 gives seat 2; if seat 0 plays alone, seat 2 is its partner, so seat 3
        // leads instead.
        int startingIndex = (dealer + 1)%4;
        // The lone player's partner sits out, so the seat after it leads instead.
        if(gameStateManager.GetCurrentGameData().IsPlayingAlone() && startingIndex == (gameStateManager.GetCurrentGameData().GetAlonePlayer() + 2)%4)
            startingIndex = (startingIndex + 1)%4;
        
        // startingIndex is always 0 to 3 after the modulo, so exactly one case runs; currentPlayer
        // is written after that seat's EnterState.
        switch(startingIndex){
            case 0:
                this.currentState = this.player1State;
                this.currentState.EnterState(this);
                break;
            case 1:
                this.currentState = this.player2State;
                this.currentState.EnterState(this);
                break;
            case 2:
                this.currentState = this.player3State;
                this.currentState.EnterState(this);
                break;
            case 3:
                this.currentState = this.player4State;
                this.currentState.EnterState(this);
                break;
        }
        this.currentPlayer = startingIndex;
    }

    // Update is called once per frame

    void Update()
    {

        // The seat states' UpdateState bodies are empty, so play advances through the
        // throw-complete callbacks rather than through frames.
        if(this.currentState != null){
            
            this.currentState.UpdateState(this);
        }
        
    }

    /// <summary>
    /// Called by the active seat state once its card is thrown, with the seat that would play next.
    /// It exits the current seat, counts the card and settles a trick when the count completes one.
    /// After five tricks it scores the hand and leaves; otherwise it enters nextState, which a
    /// finished trick replaces with the winner's seat.
    /// </summary>
    public void SwitchState(AbsRoundState nextState){
        Debug.Log("Entering Switching method.");
 
        this.currentState.ExitState(this);
        
        Debug.Log("After Exiting the current state.");
        
        // The increment comes after the seat's own leading-suit check, which relies on the count
        // before this card.
        this.tricksCounter += 1;
        CurrentGameData currentGameData = this.gameStateManager.GetCurrentGameData();
        bool playingAlone =  currentGameData.IsPlayingAlone();
        Debug.Log("Before switching state.");
        if(playingAlone){
            // When playing alone, three cards fill a trick: counts 3, 6, and so on up to 15.
            if(this.tricksCounter%3 == 0){
                CardSuite trumpSuite = this.gameStateManager.GetCurrentGameData().GetTrumpSuite();
                // The sitting-out seat's slot is null and RankCard skips it.
                CardData player1CardData = this.roundData.GetPlayer1Card()?.GetCardData();
                CardData player2CardData = this.roundData.GetPlayer2Card()?.GetCardData();
                CardData player3CardData = this.roundData.GetPlayer3Card()?.GetCardData();
                CardData player4CardData = this.roundData.GetPlayer4Card()?.GetCardData();

                // RankCard's result is used as the winning seat index, 0 to 3.
                int winningID = CardFunctions.RankCard(player1CardData,player2CardData,player3CardData,player4CardData,trumpSuite,currentGameData.GetLeadingSuite());
                // Cleared so the winner's opening card sets a new leading suit.
                currentGameData.SetLeadingSuite(CardSuite.None);
                // Seats 0 and 2 score for Team13 and seats 1 and 3 for Team24, one trick point
                // each.
                if(winningID == 0 || winningID == 2){
                    ScoreData scoreData = new ScoreData();
                    scoreData.SetTeam13Score(1);
                    scoreData.SetTeam24Score(0);
                    currentGameData.AddTricksScore(scoreData);
                    
                }
                if(winningID == 1 || winningID == 3){
                    ScoreData scoreData = new ScoreData();
                    scoreData.SetTeam13Score(0);
                    scoreData.SetTeam24Score(1);
                    currentGameData.AddTricksScore(scoreData);
                }

                // The winner leads next, replacing the nextState argument; an index outside 0 to 3
                // scores nothing and keeps the argument.
                switch (winningID)
                {
                    case 0:
                        currentPlayer = 0;
                        nextState = player1State;
                        break;
                    case 1:
                        currentPlayer = 1;
                        nextState = player2State;
                        break;
                    case 2:
                        currentPlayer = 2;
                        nextState = player3State;
                        break;
                    case 3:
                        currentPlayer = 3;
                        nextState = player4State;
                        break;
                }
                // roundsCounter counts tricks; the winner is recorded in the round data before the
                // played cards are removed.
                roundsCounter++;
                roundData.SetTricksWinner(winningID);
                roundData.RemoveAllCards();
                roundData.RoundEndedSound();
            }
            // Checked after every card, but true only once the fifth trick has been settled.
            if(this.roundsCounter == 5){
                currentGameData =  gameStateManager.GetCurrentGameData();
                AttackingTeam attackingTeam = currentGameData.GetAttackingTeam();
                bool playedAlone = currentGameData.IsPlayingAlone();
                int team13Result = 0;
                int team24Result = 0;
                // When Team13 attacks, 3 or 4 tricks give it 1 point, all 5 give it 4, and fewer
                // than 3 give Team24 2 points; for example, 2 tricks sets team24Result to 2.
                if(attackingTeam == AttackingTeam.Team13){
                    int team13Tricks = currentGameData.GetTeam13Tricks();


                    if(team13Tricks >= 3 && team13Tricks <= 4){
                        team13Result = 1;

                    }else if(team13Tricks == 5){
                        team13Result = 4;
                    }else{
                        team24Result = 2;
                    }


                }
                // Team24's points follow the same 1, 4 and 2 scale, inside the playedAlone check.
                if(attackingTeam == AttackingTeam.Team24){
                    int team24Tricks = currentGameData.GetTeam24Tricks();

                    if(playedAlone){
                        if(team24Tricks >= 3 && team24Tricks <= 4){
                            team24Result = 1;
                            
                        }else if(team24Tricks == 5){
                            team24Result = 4;
                        }else{
                            team13Result = 2;
                        }
                    }


                }
                
                ScoreData scoreData = new ScoreData();
                scoreData.SetTeam24Score(team24Result);
                scoreData.SetTeam13Score(team13Result);
                
                // Hand points go into the running game score; the next two lines reuse the result
                // variables to hold the totals.
                currentGameData.AddRoundsScore(scoreData);

                team13Result = currentGameData.GetTeam13Score();
                team24Result = currentGameData.GetTeam24Score();

                // Counters are reset before leaving, so the next hand starts counting from zero.
                ResetCounters();
                // Team13 is checked first, so it wins if both totals are 10 or more; the return
                // skips entering a seat because the outer state changes.
                if(team13Result >= 10){
                    currentGameData.SetWinningTeam(AttackingTeam.Team13);
                    gameStateManager.SwitchState(gameEndedState);
                    return;
                }
                else if(team24Result >= 10){
                    currentGameData.SetWinningTeam(AttackingTeam.Team24);
                    gameStateManager.SwitchState(gameEndedState);
                    return;
                }else{
                    gameStateManager.SwitchState(initializeState);
                    return;
                }
            }


        }else{
            // With four players a trick completes on every fourth card; the != 0 check excludes a
            // count of zero.
            if( this.tricksCounter%4 == 0 &&  this.tricksCounter != 0){

                CardSuite trumpSuite = this.gameStateManager.GetCurrentGameData().GetTrumpSuite();
                // All four slots must hold a card here, since GetCardData is called without a null
                // check.
                CardData player1CardData = this.roundData.GetPlayer1Card().GetCardData();
                CardData player2CardData = this.roundData.GetPlayer2Card().GetCardData();
                CardData player3CardData = this.roundData.GetPlayer3Card().GetCardData();
                CardData player4CardData = this.roundData.GetPlayer4Card().GetCardData();

                int winningID = CardFunctions.RankCard(player1CardData,player2CardData,player3CardData,player4CardData,trumpSuite,currentGameData.GetLeadingSuite());
                currentGameData.SetLeadingSuite(CardSuite.None);
                currentGameData = gameStateManager.GetCurrentGameData();
                if(winningID == 0 || winningID == 2){
                    ScoreData scoreData = new ScoreData();
                    scoreData.SetTeam13Score(1);
                    scoreData.SetTeam24Score(0);
                    currentGameData.AddTricksScore(scoreData);
                    
                }
                if(winningID == 1 || winningID == 3){
                    ScoreData scoreData = new ScoreData();
                    scoreData.SetTeam13Score(0);
                    scoreData.SetTeam24Score(1);
                    currentGameData.AddTricksScore(scoreData);
                }

                switch (winningID)
                {
                    case 0:
                        nextState = player1State;
                        currentPlayer = 0;
                        break;
                    case 1:
                        nextState = player2State;
                        currentPlayer = 1;
                        break;
                    case 2:
                        nextState = player3State;
                        currentPlayer = 2;
                        break;
                    case 3:
                        nextState = player4State;
                        currentPlayer = 3;
                        break;
                }
                roundData.SetTricksWinner(winningID);
                roundData.RemoveAllCards();
                roundData.RoundEndedSound();
                roundsCounter++;
            }

            // After the 20th card the fifth trick is settled and the hand is scored.
            if(this.roundsCounter == 5){
                currentGameData =  gameStateManager.GetCurrentGameData();
                AttackingTeam attackingTeam = currentGameData.GetAttackingTeam();
                int team13Result = 0;
                int team24Result = 0;
                if(attackingTeam == AttackingTeam.Team13){
                    int team13Tricks = currentGameData.GetTeam13Tricks();
                    int team24Tricks = currentGameData.GetTeam24Tricks();

                    // Normal scale: 3 or 4 tricks give the attackers 1 point and 5 give 2, while
                    // defenders who take 3 or more get 2 and the attackers 0. Example: Team13
                    // attacks and takes 2 tricks, Team24 takes 3, so the results are 0 and 2.
                    if(team13Tricks >= 3 && team13Tricks <= 4){
                        team13Result = 1;
                        team24Result = 0;
                    }
                    if(team13Tricks >= 5){
                        team13Result = 2;
                        team24Result = 0;
                    }
                    if(team24Tricks >= 3){
                        team13Result = 0;
                        team24Result = 2;
                    }
                }
                if(attackingTeam == AttackingTeam.Team24){
                    int team13Tricks = currentGameData.GetTeam13Tricks();
                    int team24Tricks = currentGameData.GetTeam24Tricks();

                    // Same scale with the teams swapped.
                    if(team24Tricks >= 3 && team24Tricks <= 4){
                        team24Result = 1;
                        team13Result = 0;
                    }
                    if(team24Tricks >= 5){
                        team24Result = 2;
                        team13Result = 0;
                    }
                    if(team13Tricks >= 3){
                        team24Result = 0;
                        team13Result = 2;
                    }

                    
                }

                Debug.Log("Team13 Score:"+team13Result);
                Debug.Log("Team24 Score:"+team24Result);
                ScoreData scoreData = new ScoreData();
                scoreData.SetTeam24Score(team24Result);
                scoreData.SetTeam13Score(team13Result);
                
                currentGameData.AddRoundsScore(scoreData);

                team13Result = currentGameData.GetTeam13Score();
                team24Result = currentGameData.GetTeam24Score();

                ResetCounters();
                // Same order as the alone branch: Team13 at 10 or more wins first, then Team24,
                // otherwise the next deal starts.
                if(team13Result >= 10){
                    currentGameData.SetWinningTeam(AttackingTeam.Team13);
                    gameStateManager.SwitchState(gameEndedState);
                    Debug.Log("Team13 Switching");
                    return;
                }
                else if(team24Result >= 10){
                    currentGameData.SetWinningTeam(AttackingTeam.Team24);
                    gameStateManager.SwitchState(gameEndedState);
                    Debug.Log("Team24 Switching");
                    return;
                }
                else{
                    gameStateManager.SwitchState(initializeState);
                    return;
                }
            }
        }
        // Reached when the hand continues: the next seat, or the trick winner, becomes active and
        // is entered.
        Debug.Log("Reaching Switching state");
        this.currentState = nextState;

        this.currentState.EnterState(this);
    }

    public int GetTricksCounter(){
        return tricksCounter;
    }

    /// <summary>
    /// Overwrites the card count; the leading-suit checks and trick settlement use this value
    /// modulo 3 or 4.
    /// </summary>
    public void SetTricksCounter(int tricksCounter){
        this.tricksCounter = tricksCounter;
    }

    /// <summary>
    /// Both counters go to zero together; SwitchState calls this before leaving a finished hand.
    /// </summary>
    public  void ResetCounters(){
        this.roundsCounter = 0;
        this.tricksCounter = 0;
    }

    /// <summary>
    /// Exits the active seat and clears it, so Update drives no seat until a new state is set.
    /// </summary>
    public void ExitCurrentState(){
         this.currentState.ExitState(this);
         this.currentState = null;
    }

    /// <summary>
    /// Switches the outer state by the stored game totals, as SwitchState does after a hand, but
    /// without scoring the hand or setting the winning team.
    /// </summary>
    public void ChangeState(){
        CurrentGameData currentGameData =  gameStateManager.GetCurrentGameData();

        int team13Result = currentGameData.GetTeam13Score();
        int team24Result = currentGameData.GetTeam24Score();

        if(team13Result >= 10)
            gameStateManager.SwitchState(this.gameEndedState);
        else if(team24Result >= 10)
            gameStateManager.SwitchState(this.gameEndedState);
        else
            gameStateManager.SwitchState(this.initializeState);
    }

    public GameStateManager GetGameStateManager(){
        return gameStateManager;
    }

    public CardThrower GetCardThrower(){
        return this.cardThrower;
    }

    /// <summary>
    /// Seat states pass back the same thrower they got from GetCardThrower, after configuring it.
    /// </summary>
    public void SetCardThrower(CardThrower cardThrower){
        this.cardThrower = cardThrower;
    }

    public void SetCurrentPlayer(int player){
        this.currentPlayer = player;
    }

    public int GetCurrentPlayer(){
        return currentPlayer;
    }

}
