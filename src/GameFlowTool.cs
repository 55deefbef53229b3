/*
 * Works as a control panel over a four-seat card game with a trump suite. It keeps a tab state
 * that the SetTo* calls change, and it answers many small queries that a display layer can poll
 * for colours, labels, icons, and whether a button is shown or enabled. Most queries read shared
 * game state through gameStateManager, trumpStateManager, roundStateManager, cardSuiteSetter and
 * cardThrower, and compare the current AbsGameState or AbsTrumpState by reference with the state
 * objects assigned to this component. Action methods forward directly to those collaborators: a
 * seat's trump state for pass or order-up, cardSuiteSetter for suite picks and card removal,
 * playingAloneShower for alone or team play, and the cardThrower slot list for throws. Card text
 * is built from CardData by GetCompleteCardName or CardFunctions.GetCardName, and it falls back to
 * an empty string when there is nothing to show.
 */
using UnityEngine;

/// <summary>
/// All collaborators and state objects arrive as serialized fields, so they must be assigned before
/// any query runs. Nearly every getter dereferences gameStateManager, trumpStateManager or
/// cardSuiteSetter with no null check. Seats are named 1 to 4 in method names but are indexed 0 to
/// 3 wherever they are compared with game data such as the dealer, the alone player or the round's
/// current player.
/// </summary>
public class GameFlowTool : MonoBehaviour
{
    /// <summary>
    /// These are the three tabs of the panel. Only Normal lets game buttons appear: order-up, the
    /// play-alone controls and the card-throwing buttons all test ShowNormalState.
    /// </summary>
    public enum GameFlowToolStates { Normal, References, Settings, }
    /// <summary>
    /// This is the single source for which tab is active. It is serialized with the component, and
    /// a freshly added component starts at Normal, the enum's zero value.
    /// </summary>
    [SerializeField]
    private GameFlowToolStates currentState;

    // **REFERENCES**
    [SerializeField]
    private Player player;
    /// <summary>
    /// The card-name and throw-enable queries take their Player objects from gameStateManager's
    /// current game data, not from these four serialized fields.
    /// </summary>
    [SerializeField]
    private Player player2;
    [SerializeField]
    private Player player3;
    [SerializeField]
    private Player player4;

    /// <summary>
    /// There is one AbsTrumpState per seat, 1 to 4. Pass and OrderItUp are forwarded to the
    /// matching one. The Toggle queries compare trumpStateManager's current state with these by
    /// reference to decide which seat is acting during trump finding.
    /// </summary>
    [SerializeField]
    private AbsTrumpState player1State;
    [SerializeField]
    private AbsTrumpState player2State;
    [SerializeField]
    private AbsTrumpState player3State;
    [SerializeField]
    private AbsTrumpState player4State;

    /// <summary>
    /// Supplies the active trump state and the counter that ShowOrderItUpButton, ShowCardsButton
    /// and ShowCardSelectionState compare with 4.
    /// </summary>
    [SerializeField]
    private TrumpStateManager trumpStateManager;

    /// <summary>
    /// Supplies the active game state and the current game data: dealer index, trump suite,
    /// attacking team, alone player and the four Player objects.
    /// </summary>
    [SerializeField]
    private GameStateManager gameStateManager;

    /// <summary>
    /// All four seats share this one object. Suite picks, card removal, the per-suite availability
    /// flags and the swapper data behind the selection labels all go through it.
    /// </summary>
    [SerializeField]
    private CardSuiteSetter cardSuiteSetter;

    /// <summary>
    /// Wherever this class uses these game states, it compares them by reference with
    /// gameStateManager.GetCurrentState(). They therefore have to be the same instances the manager
    /// moves through, not copies.
    /// </summary>
    [SerializeField]
    private AbsGameState initializationState;
    [SerializeField]
    private AbsGameState shuffleState;
    [SerializeField]
    private AbsGameState trumpFinderState;
    [SerializeField]
    private AbsGameState playAloneState;
    [SerializeField]
    private AbsGameState roundState;
    [SerializeField]
    private AbsGameState gameEndedState;

    /// <summary>
    /// Every seat's alone and team buttons reach this same object.
    /// </summary>
    [SerializeField]
    private PlayingAloneShower playingAloneShower;

    /// <summary>
    /// Reports the seat index, 0 to 3, whose turn it is in the round. EnableThrowingCard compares
    /// this value with the seat index it is given.
    /// </summary>
    [SerializeField]
    private RoundStateManager roundStateManager;

    /// <summary>
    /// Owns the list of CardThrowFunctions slots that the throw buttons index into. ThrowCardCommon
    /// stages the seat, player and card on it.
    /// </summary>
    [SerializeField]
    private CardThrower cardThrower;

    /// <summary>
    /// Each colour pair works the same way: a getter returns the first colour when its condition
    /// holds and the second otherwise. The tab pair follows currentState, the team pair follows the
    /// attacking team, the suite pair follows the trump suite, and currentColor/normalColor follow
    /// the dealer seat.
    /// </summary>
    [SerializeField]
    private Color tabSelectedColor = Color.green;
    [SerializeField]
    private Color tabNormalColor = Color.white;
    [SerializeField]
    private Color aggressiveTeamColor = Color.green;
    [SerializeField]
    private Color defensiveTeamColor = Color.white;
    [SerializeField]
    private Color selectedSuiteColor = Color.green;
    [SerializeField]
    private Color normalSuiteColor = Color.white;
    [SerializeField]
    private Color currentColor = Color.green;
    [SerializeField]
    private Color normalColor = Color.white;

    // **BUTTONS**
    // --NORMAL STATE--
    public void SetToNormalState()
    {
        // Switching tabs only changes currentState. Every Show* and Get*StateColor query reads it
        // again on its next call, so no other state is updated here.
        this.currentState = GameFlowToolStates.Normal;
    }
    public void SetToReferencesState()
    {
        this.currentState = GameFlowToolStates.References;
    }
    public void SetToSettingsState()
    {
        this.currentState = GameFlowToolStates.Settings;
    }
    public bool ShowNormalState()
    {
        // Besides choosing the tab view, this gates ShowOrderItUpButton, ShowingAlone and
        // ShowThrowingCards. Through ShowThrowingCards it also gates every EnablePlayerNCardK
        // throw check.
        return this.currentState == GameFlowToolStates.Normal;
    }
    public bool ShowReferencesState()
    {
        return this.currentState == GameFlowToolStates.References;
    }
    public bool ShowSettingsState()
    {
        return this.currentState == GameFlowToolStates.Settings;
    }
    public Color GetNormalStateColor()
    {
        // Only the tab that matches currentState gets tabSelectedColor. With currentState at
        // References, this returns tabNormalColor while GetReferencesStateColor returns
        // tabSelectedColor.
        if (this.currentState == GameFlowToolStates.Normal)
        {
            return this.tabSelectedColor;
        }
        else { return this.tabNormalColor; }
    }
    public Color GetReferencesStateColor()
    {
        if (this.currentState == GameFlowToolStates.References)
        {
            return this.tabSelectedColor;
        }
        else
        {
            return this.tabNormalColor;
        }
    }
    public Color GetSettingsStateColor()
    {
        if (this.currentState == GameFlowToolStates.Settings)
        {
            return this.tabSelectedColor;
        }
        else
        {
            return this.tabNormalColor;
        }
    }
    public void FirstPlayer()
    {
    }
    public void SecondPlayer()
    {

    }
    public void ThirdPlayer()
    {

    }
    public void FourthPlayer()
    {
    }
    public void PassPlayer1()
    {
        // Each seat's pass and order-up go to that seat's own AbsTrumpState. The suite and alone
        // buttons that follow instead share a single collaborator across all seats.
        this.player1State.Pass();
    }
    public void OrderItUpPlayer1()
    {
        this.player1State.OrderItUp();
    }
    public void ShowPlayer1Heart()
    {
        // The seat number in the name does not change the call. All four seats' heart buttons
        // reach the same cardSuiteSetter.SelectHearts, and the same holds for diamonds, clubs and
        // spades.
        this.cardSuiteSetter.SelectHearts();
    }
    public void ShowPlayer1Diamond()
    {
        this.cardSuiteSetter.SelectDiamonds();
    }
    public void ShowPlayer1Club()
    {
        this.cardSuiteSetter.SelectClubs();
    }
    public void ShowPlayer1Spade()
    {
        this.cardSuiteSetter.SelectSpades();
    }
    public void Player1PlayAlone()
    {
        // PlayAlone and PlayInTeam carry no seat argument, so every seat's pair of buttons makes
        // the same two calls on playingAloneShower.
        this.playingAloneShower.PlayAlone();
    }
    public void Player1PlayTeam()
    {
        this.playingAloneShower.PlayInTeam();
    }
    public void PassPlayer2()
    {
        this.player2State.Pass();
    }
    public void OrderItUpPlayer2()
    {
        this.player2State.OrderItUp();
    }
    public void ShowPlayer2Heart()
    {
        this.cardSuiteSetter.SelectHearts();
    }
    public void ShowPlayer2Diamond()
    {
        this.cardSuiteSetter.SelectDiamonds();
    }
    public void ShowPlayer2Club()
    {
        this.cardSuiteSetter.SelectClubs();
    }
    public void ShowPlayer2Spade()
    {
        this.cardSuiteSetter.SelectSpades();
    }
    public void Player2PlayAlone()
    {
        this.playingAloneShower.PlayAlone();
    }
    public void Player2PlayTeam()
    {
        this.playingAloneShower.PlayInTeam();
    }
    public void PassPlayer3()
    {
        this.player3State.Pass();
    }
    public void OrderItUpPlayer3()
    {
        this.player3State.OrderItUp();
    }
    public void ShowPlayer3Heart()
    {
        this.cardSuiteSetter.SelectHearts();
    }
    public void ShowPlayer3Diamond()
    {
        this.cardSuiteSetter.SelectDiamonds();
    }
    public void ShowPlayer3Club()
    {
        this.cardSuiteSetter.SelectClubs();
    }
    public void ShowPlayer3Spade()
    {
        this.cardSuiteSetter.SelectSpades();
    }
    public void Player3PlayAlone()
    {
        this.playingAloneShower.PlayAlone();
    }
    public void Player3PlayTeam()
    {
        this.playingAloneShower.PlayInTeam();
    }
    public void PassPlayer4()
    {
        this.player4State.Pass();
    }
    public void OrderItUpPlayer4()
    {
        this.player4State.OrderItUp();
    }
    public void ShowPlayer4Heart()
    {
        this.cardSuiteSetter.SelectHearts();
    }
    public void ShowPlayer4Diamond()
    {
        this.cardSuiteSetter.SelectDiamonds();
    }
    public void ShowPlayer4Club()
    {
        this.cardSuiteSetter.SelectClubs();
    }
    public void ShowPlayer4Spade()
    {
        this.cardSuiteSetter.SelectSpades();
    }
    public void Player4PlayAlone()
    {
        this.playingAloneShower.PlayAlone();
    }
    public void Player4PlayTeam()
    {
        this.playingAloneShower.PlayInTeam();
    }
    public void Player1Card0()
    {
        // RemoveCard is given a slot from 0 to 5, six positions, while the throw buttons cover
        // only slots 0 to 4. The seat in the method name is not passed on, so Player3Card2 and
        // Player1Card2 both remove slot 2.
        this.cardSuiteSetter.RemoveCard(0);
    }
    public void Player1Card1()
    {
        this.cardSuiteSetter.RemoveCard(1);
    }
    public void Player1Card2()
    {
        this.cardSuiteSetter.RemoveCard(2);
    }
    public void Player1Card3()
    {
        this.cardSuiteSetter.RemoveCard(3);
    }
    public void Player1Card4()
    {
        this.cardSuiteSetter.RemoveCard(4);
    }
    public void Player1Card5()
    {
        this.cardSuiteSetter.RemoveCard(5);
    }
    public void Player2Card0()
    {
        this.cardSuiteSetter.RemoveCard(0);
    }
    public void Player2Card1()
    {
        this.cardSuiteSetter.RemoveCard(1);
    }
    public void Player2Card2()
    {
        this.cardSuiteSetter.RemoveCard(2);
    }
    public void Player2Card3()
    {
        this.cardSuiteSetter.RemoveCard(3);
    }
    public void Player2Card4()
    {
        this.cardSuiteSetter.RemoveCard(4);
    }
    public void Player2Card5()
    {
        this.cardSuiteSetter.RemoveCard(5);
    }
    public void Player3Card0()
    {
        this.cardSuiteSetter.RemoveCard(0);
    }
    public void Player3Card1()
    {
        this.cardSuiteSetter.RemoveCard(1);
    }
    public void Player3Card2()
    {
        this.cardSuiteSetter.RemoveCard(2);
    }
    public void Player3Card3()
    {
        this.cardSuiteSetter.RemoveCard(3);
    }
    public void Player3Card4()
    {
        this.cardSuiteSetter.RemoveCard(4);
    }
    public void Player3Card5()
    {
        this.cardSuiteSetter.RemoveCard(5);
    }
    public void Player4Card0()
    {
        this.cardSuiteSetter.RemoveCard(0);
    }
    public void Player4Card1()
    {
        this.cardSuiteSetter.RemoveCard(1);
    }
    public void Player4Card2()
    {
        this.cardSuiteSetter.RemoveCard(2);
    }
    public void Player4Card3()
    {
        this.cardSuiteSetter.RemoveCard(3);
    }
    public void Player4Card4()
    {
        this.cardSuiteSetter.RemoveCard(4);
    }
    public void Player4Card5()
    {
        this.cardSuiteSetter.RemoveCard(5);
    }
    public void ThrowPlayer1Card0()
    {
        // Throws go through the shared slot list in cardThrower, so ThrowPlayer1Card2 and
        // ThrowPlayer4Card2 both reach slot 2. Whether a slot belongs to the current seat is
        // decided by the EnablePlayerNCardK checks, not here.
        this.ThrowCardWithCardThrowFunctions(0);
    }
    public void ThrowPlayer1Card1()
    {
        this.ThrowCardWithCardThrowFunctions(1);
    }
    public void ThrowPlayer1Card2()
    {
        this.ThrowCardWithCardThrowFunctions(2);
    }
    public void ThrowPlayer1Card3()
    {
        this.ThrowCardWithCardThrowFunctions(3);
    }
    public void ThrowPlayer1Card4()
    {
        this.ThrowCardWithCardThrowFunctions(4);
    }
    public void ThrowPlayer2Card0()
    {
        this.ThrowCardWithCardThrowFunctions(0);
    }
    public void ThrowPlayer2Card1()
    {
        this.ThrowCardWithCardThrowFunctions(1);
    }
    public void ThrowPlayer2Card2()
    {
        this.ThrowCardWithCardThrowFunctions(2);
    }
    public void ThrowPlayer2Card3()
    {
        this.ThrowCardWithCardThrowFunctions(3);
    }
    public void ThrowPlayer2Card4()
    {
        this.ThrowCardWithCardThrowFunctions(4);
    }
    public void ThrowPlayer3Card0()
    {
        this.ThrowCardWithCardThrowFunctions(0);
    }
    public void ThrowPlayer3Card1()
    {
        this.ThrowCardWithCardThrowFunctions(1);
    }
    public void ThrowPlayer3Card2()
    {
        this.ThrowCardWithCardThrowFunctions(2);
    }
    public void ThrowPlayer3Card3()
    {
        this.ThrowCardWithCardThrowFunctions(3);
    }
    public void ThrowPlayer3Card4()
    {
        this.ThrowCardWithCardThrowFunctions(4);
    }
    public void ThrowPlayer4Card0()
    {
        this.ThrowCardWithCardThrowFunctions(0);
    }
    public void ThrowPlayer4Card1()
    {
        this.ThrowCardWithCardThrowFunctions(1);
    }
    public void ThrowPlayer4Card2()
    {
        this.ThrowCardWithCardThrowFunctions(2);
    }
    public void ThrowPlayer4Card3()
    {
        this.ThrowCardWithCardThrowFunctions(3);
    }
    public void ThrowPlayer4Card4()
    {
        this.ThrowCardWithCardThrowFunctions(4);
    }
    public void ThrowCardWithCardThrowFunctions(int index)
    {
        // Indexes the List returned by GetCardThrowFunctions and calls ThrowCard on that slot. The
        // index must be below the list's count, or the List indexer throws
        // ArgumentOutOfRangeException.
        this.cardThrower.GetCardThrowFunctions()[index].ThrowCard();
    }
    public void ThrowCardCommon(Player player, int playerIndex, int cardIndex)
    {
        // Reads the card straight from the player's hand list. The player must be non-null and
        // cardIndex must be within the list, since neither is checked before this line.
        Card card = player.GetCards()[cardIndex];

        // Return in case card is null.
        if (card == null) { return; }

        // The thrower is primed only when the slot holds a real card, and seat index, player
        // reference and card are set together. A null slot therefore leaves whatever the thrower
        // had staged before untouched.
        this.cardThrower.SetPlayer(playerIndex);
        this.cardThrower.SetPlayerRef(player);
        this.cardThrower.SetThrownCard(card);
    }
    public Color GetFirstLabelColor()
    {
        // Dealer indices run 0 to 3 for seats 1 to 4. With dealer 2, only GetThirdLabelColor
        // returns currentColor. A dealer value outside 0 to 3 leaves all four labels at
        // normalColor.
        if (this.gameStateManager.GetCurrentGameData().GetDealer() == 0)
        { return this.currentColor; }
        return this.normalColor;
    }
    public Color GetSecondLabelColor()
    {
        if (this.gameStateManager.GetCurrentGameData().GetDealer() == 1)
        {
            return this.currentColor;
        }
        return this.normalColor;
    }
    public Color GetThirdLabelColor()
    {
        if (this.gameStateManager.GetCurrentGameData().GetDealer() == 2)
        {
            return this.currentColor;
        }
        return this.normalColor;
    }
    public Color GetFourthLabelColor()
    {
        if (this.gameStateManager.GetCurrentGameData().GetDealer() == 3)
        {
            return this.currentColor;
        }
        return this.normalColor;
    }
    public string GetFirstLabel()
    {
        // This uses the same dealer test as the colour getters, so the dealer seat reads "Dealer"
        // and the other seats read "Player". A dealer value outside 0 to 3 makes all four read
        // "Player".
        if (this.gameStateManager.GetCurrentGameData().GetDealer() == 0)
        {
            return "Dealer";
        }
        return "Player";
    }
    public string GetSecondLabel()
    {
        if (this.gameStateManager.GetCurrentGameData().GetDealer() == 1)
        {
            return "Dealer";
        }
        return "Player";
    }
    public string GetThirdLabel()
    {
        if (this.gameStateManager.GetCurrentGameData().GetDealer() == 2)
        {
            return "Dealer";
        }
        return "Player";
    }
    public string GetFourthLabel()
    {
        if (this.gameStateManager.GetCurrentGameData().GetDealer() == 3)
        {
            return "Dealer";
        }
        return "Player";
    }
    public System.Collections.Generic.List<CardSuite> GetCurrentSuite()
    {
        // Wraps the trump suite in a new list on every call. Callers always get exactly one
        // element, and changing the returned list does not touch the game data.
        CardSuite trumpSuite = gameStateManager.GetCurrentGameData().GetTrumpSuite();
        System.Collections.Generic.List<CardSuite> list = new System.Collections.Generic.List<CardSuite>();
        list.Add(trumpSuite);
        return list;
    }
    public void Heart()
    {
    }
    public void Diamond()
    {
    }
    public void Club()
    {
    }
    public void Spade()
    {
    }
    public Color GetHeartColor()
    {
        // When the trump suite is one of the four suites, exactly one of the four suite colour
        // getters returns selectedSuiteColor. Any other suite value leaves all four at
        // normalSuiteColor.
        if (this.gameStateManager.GetCurrentGameData().GetTrumpSuite() == CardSuite.Heart)
        {
            return this.selectedSuiteColor;
        }
        return this.normalSuiteColor;
    }
    public Color GetSpadeColor()
    {
        if (this.gameStateManager.GetCurrentGameData().GetTrumpSuite() == CardSuite.Spade)
        { return this.selectedSuiteColor; }
        return this.normalSuiteColor;
    }
    public Color GetClubColor()
    {
        if (this.gameStateManager.GetCurrentGameData().GetTrumpSuite() == CardSuite.Club)
        {
            return this.selectedSuiteColor;
        }
        return this.normalSuiteColor;
    }
    public Color GetDiamondColor()
    {
        if (this.gameStateManager.GetCurrentGameData().GetTrumpSuite() == CardSuite.Diamond)
        {
            return this.selectedSuiteColor;
        }
        return this.normalSuiteColor;
    }
    public void Team13()
    {
    }
    public void Team24()
    {
    }
    public Color Team13Color()
    {
        // The team that GetAttackingTeam reports gets aggressiveTeamColor, and Team24Color mirrors
        // this test. If the attacking team were neither value, both teams would show
        // defensiveTeamColor.
        if (this.gameStateManager.GetCurrentGameData().GetAttackingTeam() == AttackingTeam.Team13)
        {
            return this.aggressiveTeamColor;
        }
        return this.defensiveTeamColor;
    }
    public Color Team24Color()
    {
        if (this.gameStateManager.GetCurrentGameData().GetAttackingTeam() == AttackingTeam.Team24)
        {
            return this.aggressiveTeamColor;
        }
        return this.defensiveTeamColor;
    }
    public void UpdateScore()
    {
    }
    public bool TogglePlayer1TrumpButtons()
    {
        // Both conditions are reference comparisons against the states assigned to this component,
        // read fresh from the two managers on every call.
        AbsGameState currentGameState = gameStateManager.GetCurrentState();
        AbsTrumpState currentTrumpState = trumpStateManager.GetCurrentState();

        // The game must be in trumpFinderState, and the trump manager's current state must be this
        // seat's state object. When the four seat fields hold distinct objects, at most one seat's
        // trump buttons are on at any moment.
        if (currentGameState == this.trumpFinderState && currentTrumpState == this.player1State) { return true; }
        return false;
    }
    public bool TogglePlayer2TrumpButtons()
    {
        AbsGameState currentGameState = gameStateManager.GetCurrentState();
        AbsTrumpState currentTrumpState = trumpStateManager.GetCurrentState();

        if (currentGameState == this.trumpFinderState && currentTrumpState == this.player2State) { return true; }
        return false;
    }
    public bool TogglePlayer3TrumpButtons()
    {
        AbsGameState currentGameState = gameStateManager.GetCurrentState();
        AbsTrumpState currentTrumpState = trumpStateManager.GetCurrentState();

        if (currentGameState == this.trumpFinderState && currentTrumpState == this.player3State) { return true; }
        return false;
    }
    public bool TogglePlayer4TrumpButtons()
    {
        AbsGameState currentGameState = gameStateManager.GetCurrentState();
        AbsTrumpState currentTrumpState = trumpStateManager.GetCurrentState();

        if (currentGameState == this.trumpFinderState && currentTrumpState == this.player4State) { return true; }
        return false;
    }
    public bool ShowOrderItUpButton()
    {
        // A counter below 4 keeps order-up available on the Normal tab. For example, with counter
        // 3 on the Normal tab this returns true and ShowCardsButton returns false; at counter 4
        // this becomes false and ShowCardsButton becomes true.
        return this.trumpStateManager.GetCounter() < 4 && ShowNormalState();
    }
    public bool ShowingAlone()
    {
        bool shouldShow = ShowNormalState();

        // Play-alone controls appear only while the game sits in playAloneState and the Normal tab
        // is active. On any other tab they stay hidden, even in that state.
        if (gameStateManager.GetCurrentState() == playAloneState && shouldShow) { return true; }
        return false;
    }
    public bool ShowCardsButton()
    {
        // This is the complement of the counter test in ShowOrderItUpButton, but unlike that
        // method it does not consider the active tab.
        if (this.trumpStateManager.GetCounter() >= 4) { return true; }
        return false;
    }
    public bool EnableHeartSuite()
    {
        // Passes the setter's per-suite flag through with no seat, turn or tab condition. The
        // seat-specific versions below add the turn check on top.
        return this.cardSuiteSetter.GetHeart();
    }
    public bool EnableClubSuite()
    {
        return this.cardSuiteSetter.GetClub();
    }
    public bool EnableSpadeSuite()
    {
        return this.cardSuiteSetter.GetSpade();
    }
    public bool EnableDiamondSuite()
    {
        return this.cardSuiteSetter.GetDiamond();
    }
    public bool EnablePlayer1HeartSuite()
    {
        // A seat's suite button needs both the setter's flag and the seat's trump turn. For
        // example, with GetHeart true and player3State current during trump finding,
        // EnablePlayer3HeartSuite is the only heart button that returns true.
        return this.cardSuiteSetter.GetHeart() && TogglePlayer1TrumpButtons();
    }
    public bool EnablePlayer1DiamondSuite()
    {
        return this.cardSuiteSetter.GetDiamond() && TogglePlayer1TrumpButtons();
    }
    public bool EnablePlayer1ClubSuite()
    {
        return this.cardSuiteSetter.GetClub() && TogglePlayer1TrumpButtons();
    }
    public bool EnablePlayer1SpadeSuite()
    {
        return this.cardSuiteSetter.GetSpade() && TogglePlayer1TrumpButtons();
    }
    public bool EnablePlayer2HeartSuite()
    {
        return this.cardSuiteSetter.GetHeart() && TogglePlayer2TrumpButtons();
    }
    public bool EnablePlayer2SpadeSuite()
    {
        return this.cardSuiteSetter.GetSpade() && TogglePlayer2TrumpButtons();
    }
    public bool EnablePlayer2ClubSuite()
    {
        return this.cardSuiteSetter.GetClub() && TogglePlayer2TrumpButtons();
    }
    public bool EnablePlayer2DiamondSuite()
    {
        return this.cardSuiteSetter.GetDiamond() && TogglePlayer2TrumpButtons();
    }
    public bool EnablePlayer3HeartSuite()
    {
        return this.cardSuiteSetter.GetHeart() && TogglePlayer3TrumpButtons();
    }
    public bool EnablePlayer3ClubSuite()
    {
        return this.cardSuiteSetter.GetClub() && TogglePlayer3TrumpButtons();
    }
    public bool EnablePlayer3DiamondSuite()
    {
        return this.cardSuiteSetter.GetDiamond() && TogglePlayer3TrumpButtons();
    }
    public bool EnablePlayer3SpadeSuite()
    {
        return this.cardSuiteSetter.GetSpade() && TogglePlayer3TrumpButtons();
    }
    public bool EnablePlayer4HeartSuite()
    {
        return this.cardSuiteSetter.GetHeart() && TogglePlayer4TrumpButtons();
    }
    public bool EnablePlayer4ClubSuite()
    {
        return this.cardSuiteSetter.GetClub() && TogglePlayer4TrumpButtons();
    }
    public bool EnablePlayer4DiamondSuite()
    {
        return this.cardSuiteSetter.GetDiamond() && TogglePlayer4TrumpButtons();
    }
    public bool EnablePlayer4SpadeSuite()
    {
        return this.cardSuiteSetter.GetSpade() && TogglePlayer4TrumpButtons();
    }
    public bool EnablePlayer1ThrowAlone()
    {
        AbsGameState gameState = this.gameStateManager.GetCurrentState();
        // GetAlonePlayer uses seat indices 0 to 3. This button is on only for that seat and only
        // while the game is in playAloneState; the active tab is not checked here.
        if (this.gameStateManager.GetCurrentGameData().GetAlonePlayer() == 0 && gameState == this.playAloneState)
        {
            return true;
        }
        return false;
    }
    public bool EnablePlayer2ThrowAlone()
    {
        AbsGameState gameState = this.gameStateManager.GetCurrentState();
        if (this.gameStateManager.GetCurrentGameData().GetAlonePlayer() == 1 && gameState == this.playAloneState)
        {
            return true;
        }
        return false;
    }
    public bool EnablePlayer3ThrowAlone()
    {
        AbsGameState gameState = this.gameStateManager.GetCurrentState();
        if (this.gameStateManager.GetCurrentGameData().GetAlonePlayer() == 2 && gameState == this.playAloneState)
        {
            return true;
        }
        return false;
    }
    public bool EnablePlayer4ThrowAlone()
    {
        AbsGameState gameState = this.gameStateManager.GetCurrentState();
        if (this.gameStateManager.GetCurrentGameData().GetAlonePlayer() == 3 && gameState == this.playAloneState)
        {
            return true;
        }
        return false;
    }
    public bool ShowThrowingCards()
    {
        bool showNormalState = this.ShowNormalState();
        // Requires both the round state and the Normal tab. EnableThrowingCard checks this first,
        // so leaving the round or switching tab disables every throw button at once.
        if (this.gameStateManager.GetCurrentState() == roundState && showNormalState) { return true; }
        return false;
    }
    public bool ShowCardSelectionState()
    {
        AbsGameState currentState = gameStateManager.GetCurrentState();
        // Card selection is offered only during trump finding and only while the counter is below
        // 4. This matches the window in which ShowOrderItUpButton can be true on the Normal tab.
        if (this.trumpStateManager.GetCounter() < 4 && currentState == this.trumpFinderState)
        {
            return true;
        }
        return false;
    }
    public bool EnablePlayer1Cards()
    {
        // Unconditional: the seat's card area is enabled in every game state and on every tab.
        return true;
    }
    public bool EnablePlayer2Cards()
    {
        return true;
    }
    public bool EnablePlayer3Cards()
    {
        return true;
    }
    public bool EnablePlayer4Cards()
    {
        return true;
    }
    public bool EnablePlayer1CardSelection()
    {
        // Only the dealer seat gets card selection. With dealer 0, this is the single one of the
        // four methods that returns true.
        if (this.gameStateManager.GetCurrentGameData().GetDealer() == 0) { return true; }
        return false;
    }
    public bool EnablePlayer2CardSelection()
    {
        if (this.gameStateManager.GetCurrentGameData().GetDealer() == 1) { return true; }
        return false;
    }
    public bool EnablePlayer3CardSelection()
    {
        if (this.gameStateManager.GetCurrentGameData().GetDealer() == 2) { return true; }
        return false;
    }
    public bool EnablePlayer4CardSelection()
    {
        if (this.gameStateManager.GetCurrentGameData().GetDealer() == 3) { return true; }
        return false;
    }
    public string GetPlayer1Card0Selection()
    {
        // All four seats read the same swapper list from cardSuiteSetter. The seat in the name
        // does not pick a different list, only the slot number does.
        System.Collections.Generic.List<CardSwapperData> swappedCards = this.cardSuiteSetter.GetCardSwapperData();
        // A null or empty list produces an empty label. Otherwise the entry at this slot is
        // formatted by GetCompleteCardName, so reading slot 5 needs at least six entries; the
        // check here screens only a null or empty list.
        if (swappedCards is null || swappedCards.Count == 0) { return ""; }
        CardData card = swappedCards[0].GetCardData();
        return GetCompleteCardName(card);
    }
    public string GetPlayer1Card1Selection()
    {
        System.Collections.Generic.List<CardSwapperData> swappedCards = this.cardSuiteSetter.GetCardSwapperData();
        if (swappedCards is null || swappedCards.Count == 0) { return ""; }
        CardData card = swappedCards[1].GetCardData();
        return GetCompleteCardName(card);
    }
    public string GetPlayer1Card2Selection()
    {
        System.Collections.Generic.List<CardSwapperData> swappedCards = this.cardSuiteSetter.GetCardSwapperData();
        if (swappedCards is null || swappedCards.Count == 0) { return ""; }
        CardData card = swappedCards[2].GetCardData();
        return GetCompleteCardName(card);
    }
    public string GetPlayer1Card3Selection()
    {
        System.Collections.Generic.List<CardSwapperData> swappedCards = this.cardSuiteSetter.GetCardSwapperData();
        if (swappedCards is null || swappedCards.Count == 0) { return ""; }
        CardData card = swappedCards[3].GetCardData();
        return GetCompleteCardName(card);
    }
    public string GetPlayer1Card4Selection()
    {
        System.Collections.Generic.List<CardSwapperData> swappedCards = this.cardSuiteSetter.GetCardSwapperData();
        if (swappedCards is null || swappedCards.Count == 0) { return ""; }
        CardData card = swappedCards[4].GetCardData();
        return GetCompleteCardName(card);
    }
    public string GetPlayer1Card5Selection()
    {
        System.Collections.Generic.List<CardSwapperData> swappedCards = this.cardSuiteSetter.GetCardSwapperData();
        if (swappedCards is null || swappedCards.Count == 0) { return ""; }
        CardData card = swappedCards[5].GetCardData();
        return GetCompleteCardName(card);
    }
    public string GetPlayer2Card0Selection()
    {
        System.Collections.Generic.List<CardSwapperData> swappedCards = this.cardSuiteSetter.GetCardSwapperData();
        if (swappedCards is null || swappedCards.Count == 0) { return ""; }
        CardData card = swappedCards[0].GetCardData();
        return GetCompleteCardName(card);
    }
    public string GetPlayer2Card1Selection()
    {
        System.Collections.Generic.List<CardSwapperData> swappedCards = this.cardSuiteSetter.GetCardSwapperData();
        if (swappedCards is null || swappedCards.Count == 0) { return ""; }
        CardData card = swappedCards[1].GetCardData();
        return GetCompleteCardName(card);
    }
    public string GetPlayer2Card2Selection()
    {
        System.Collections.Generic.List<CardSwapperData> swappedCards = this.cardSuiteSetter.GetCardSwapperData();
        if (swappedCards is null || swappedCards.Count == 0) { return ""; }
        CardData card = swappedCards[2].GetCardData();
        return GetCompleteCardName(card);
    }
    public string GetPlayer2Card3Selection()
    {
        System.Collections.Generic.List<CardSwapperData> swappedCards = this.cardSuiteSetter.GetCardSwapperData();
        if (swappedCards is null || swappedCards.Count == 0) { return ""; }
        CardData card = swappedCards[3].GetCardData();
        return GetCompleteCardName(card);
    }
    public string GetPlayer2Card4Selection()
    {
        System.Collections.Generic.List<CardSwapperData> swappedCards = this.cardSuiteSetter.GetCardSwapperData();
        if (swappedCards is null || swappedCards.Count == 0) { return ""; }
        CardData card = swappedCards[4].GetCardData();
        return GetCompleteCardName(card);
    }
    public string GetPlayer2Card5Selection()
    {
        System.Collections.Generic.List<CardSwapperData> swappedCards = this.cardSuiteSetter.GetCardSwapperData();
        if (swappedCards is null || swappedCards.Count == 0) { return ""; }
        CardData card = swappedCards[5].GetCardData();
        return GetCompleteCardName(card);
    }
    public string GetPlayer3Card0Selection()
    {
        System.Collections.Generic.List<CardSwapperData> swappedCards = this.cardSuiteSetter.GetCardSwapperData();
        if (swappedCards is null || swappedCards.Count == 0) { return ""; }
        CardData card = swappedCards[0].GetCardData();
        return GetCompleteCardName(card);
    }
    public string GetPlayer3Card1Selection()
    {
        System.Collections.Generic.List<CardSwapperData> swappedCards = this.cardSuiteSetter.GetCardSwapperData();
        if (swappedCards is null || swappedCards.Count == 0) { return ""; }
        CardData card = swappedCards[1].GetCardData();
        return GetCompleteCardName(card);
    }
    public string GetPlayer3Card2Selection()
    {
        System.Collections.Generic.List<CardSwapperData> swappedCards = this.cardSuiteSetter.GetCardSwapperData();
        if (swappedCards is null || swappedCards.Count == 0) { return ""; }
        CardData card = swappedCards[2].GetCardData();
        return GetCompleteCardName(card);
    }
    public string GetPlayer3Card3Selection()
    {
        System.Collections.Generic.List<CardSwapperData> swappedCards = this.cardSuiteSetter.GetCardSwapperData();
        if (swappedCards is null || swappedCards.Count == 0) { return ""; }
        CardData card = swappedCards[3].GetCardData();
        return GetCompleteCardName(card);
    }
    public string GetPlayer3Card4Selection()
    {
        System.Collections.Generic.List<CardSwapperData> swappedCards = this.cardSuiteSetter.GetCardSwapperData();
        if (swappedCards is null || swappedCards.Count == 0) { return ""; }
        CardData card = swappedCards[4].GetCardData();
        return GetCompleteCardName(card);
    }
    public string GetPlayer3Card5Selection()
    {
        System.Collections.Generic.List<CardSwapperData> swappedCards = this.cardSuiteSetter.GetCardSwapperData();
        if (swappedCards is null || swappedCards.Count == 0) { return ""; }
        CardData card = swappedCards[5].GetCardData();
        return GetCompleteCardName(card);
    }
    public string GetPlayer4Card0Selection()
    {
        System.Collections.Generic.List<CardSwapperData> swappedCards = this.cardSuiteSetter.GetCardSwapperData();
        if (swappedCards is null || swappedCards.Count == 0) { return ""; }
        CardData card = swappedCards[0].GetCardData();
        return GetCompleteCardName(card);
    }
    public string GetPlayer4Card1Selection()
    {
        System.Collections.Generic.List<CardSwapperData> swappedCards = this.cardSuiteSetter.GetCardSwapperData();
        if (swappedCards is null || swappedCards.Count == 0) { return ""; }
        CardData card = swappedCards[1].GetCardData();
        return GetCompleteCardName(card);
    }
    public string GetPlayer4Card2Selection()
    {
        System.Collections.Generic.List<CardSwapperData> swappedCards = this.cardSuiteSetter.GetCardSwapperData();
        if (swappedCards is null || swappedCards.Count == 0) { return ""; }
        CardData card = swappedCards[2].GetCardData();
        return GetCompleteCardName(card);
    }
    public string GetPlayer4Card3Selection()
    {
        System.Collections.Generic.List<CardSwapperData> swappedCards = this.cardSuiteSetter.GetCardSwapperData();
        if (swappedCards is null || swappedCards.Count == 0) { return ""; }
        CardData card = swappedCards[3].GetCardData();
        return GetCompleteCardName(card);
    }
    public string GetPlayer4Card4Selection()
    {
        System.Collections.Generic.List<CardSwapperData> swappedCards = this.cardSuiteSetter.GetCardSwapperData();
        if (swappedCards is null || swappedCards.Count == 0) { return ""; }
        CardData card = swappedCards[4].GetCardData();
        return GetCompleteCardName(card);
    }
    public string GetPlayer4Card5Selection()
    {
        System.Collections.Generic.List<CardSwapperData> swappedCards = this.cardSuiteSetter.GetCardSwapperData();
        if (swappedCards is null || swappedCards.Count == 0) { return ""; }
        CardData card = swappedCards[5].GetCardData();
        return GetCompleteCardName(card);
    }

    #region EnableThrowingCard
    public bool EnablePlayer1Card0()
    {
        // Seat 1 is passed as index 0 for the round's current-player comparison. The Player object
        // itself is taken from the current game data on every call.
        Player player = this.gameStateManager.GetCurrentGameData().GetPlayer1();
        return this.EnableThrowingCard(0, player, 0);
    }
    public bool EnablePlayer1Card1()
    {
        Player player = this.gameStateManager.GetCurrentGameData().GetPlayer1();
        return this.EnableThrowingCard(0, player, 1);
    }
    public bool EnablePlayer1Card2()
    {
        Player player = this.gameStateManager.GetCurrentGameData().GetPlayer1();
        return this.EnableThrowingCard(0, player, 2);
    }
    public bool EnablePlayer1Card3()
    {
        Player player = this.gameStateManager.GetCurrentGameData().GetPlayer1();
        return this.EnableThrowingCard(0, player, 3);
    }
    public bool EnablePlayer1Card4()
    {
        Player player = this.gameStateManager.GetCurrentGameData().GetPlayer1();
        return this.EnableThrowingCard(0, player, 4);
    }

    // PLAYER 2
    public bool EnablePlayer2Card0()
    {
        // Seat 2 is passed as index 1, and the player comes from GetPlayer2. The same pattern
        // continues with index 2 for seat 3 and index 3 for seat 4.
        Player player = this.gameStateManager.GetCurrentGameData().GetPlayer2();
        return this.EnableThrowingCard(1, player, 0);
    }
    public bool EnablePlayer2Card1()
    {
        Player player = this.gameStateManager.GetCurrentGameData().GetPlayer2();
        return this.EnableThrowingCard(1, player, 1);
    }
    public bool EnablePlayer2Card2()
    {
        Player player = this.gameStateManager.GetCurrentGameData().GetPlayer2();
        return this.EnableThrowingCard(1, player, 2);
    }
    public bool EnablePlayer2Card3()
    {
        Player player = this.gameStateManager.GetCurrentGameData().GetPlayer2();
        return this.EnableThrowingCard(1, player, 3);
    }
    public bool EnablePlayer2Card4()
    {
        Player player = this.gameStateManager.GetCurrentGameData().GetPlayer2();
        return this.EnableThrowingCard(1, player, 4);
    }

    // PLAYER  3
    public bool EnablePlayer3Card0()
    {
        Player player = this.gameStateManager.GetCurrentGameData().GetPlayer3();
        return this.EnableThrowingCard(2, player, 0);
    }
    public bool EnablePlayer3Card1()
    {
        Player player = this.gameStateManager.GetCurrentGameData().GetPlayer3();
        return this.EnableThrowingCard(2, player, 1);
    }
    public bool EnablePlayer3Card2()
    {
        Player player = this.gameStateManager.GetCurrentGameData().GetPlayer3();
        return this.EnableThrowingCard(2, player, 2);
    }
    public bool EnablePlayer3Card3()
    {
        Player player = this.gameStateManager.GetCurrentGameData().GetPlayer3();
        return this.EnableThrowingCard(2, player, 3);
    }
    public bool EnablePlayer3Card4()
    {
        Player player = this.gameStateManager.GetCurrentGameData().GetPlayer3();
        return this.EnableThrowingCard(2, player, 4);
    }
    // PLAYER 4
    public bool EnablePlayer4Card0()
    {
        Player player = this.gameStateManager.GetCurrentGameData().GetPlayer4();
        return this.EnableThrowingCard(3, player, 0);
    }
    public bool EnablePlayer4Card1()
    {
        Player player = this.gameStateManager.GetCurrentGameData().GetPlayer4();
        return this.EnableThrowingCard(3, player, 1);
    }
    public bool EnablePlayer4Card2()
    {
        Player player = this.gameStateManager.GetCurrentGameData().GetPlayer4();
        return this.EnableThrowingCard(3, player, 2);
    }
    public bool EnablePlayer4Card3()
    {
        Player player = this.gameStateManager.GetCurrentGameData().GetPlayer4();
        return this.EnableThrowingCard(3, player, 3);
    }
    public bool EnablePlayer4Card4()
    {
        Player player = this.gameStateManager.GetCurrentGameData().GetPlayer4();
        return this.EnableThrowingCard(3, player, 4);
    }
    #endregion

    #region GetThrowCardName
    // PLAYER 1
    public string GetPlayer1Card0Name()
    {
        // Label text for the hand slot comes from GetThrowingCardName, which absorbs a null player
        // and a short hand by returning an empty string.
        Player player = this.gameStateManager.GetCurrentGameData().GetPlayer1();
        return GetThrowingCardName(player, 0);
    }
    public string GetPlayer1Card1Name()
    {
        Player player = this.gameStateManager.GetCurrentGameData().GetPlayer1();
        return GetThrowingCardName(player, 1);
    }
    public string GetPlayer1Card2Name()
    {
        Player player = this.gameStateManager.GetCurrentGameData().GetPlayer1();
        return GetThrowingCardName(player, 2);
    }
    public string GetPlayer1Card3Name()
    {
        Player player = this.gameStateManager.GetCurrentGameData().GetPlayer1();
        return GetThrowingCardName(player, 3);
    }
    public string GetPlayer1Card4Name()
    {
        Player player = this.gameStateManager.GetCurrentGameData().GetPlayer1();
        return GetThrowingCardName(player, 4);
    }
    /// <summary>
    /// Each icon getter returns a fixed icon per seat and slot. The icon is not derived from the
    /// card that currently sits in that slot.
    /// </summary>
    public Sirenix.OdinInspector.SdfIconType GetPlayer1Card0Icon()
    {
        return Sirenix.OdinInspector.SdfIconType.SuitClub;
    }
    public Sirenix.OdinInspector.SdfIconType GetPlayer1Card1Icon()
    {
        return Sirenix.OdinInspector.SdfIconType.SuitClub;
    }
    public Sirenix.OdinInspector.SdfIconType GetPlayer1Card2Icon()
    {
        return Sirenix.OdinInspector.SdfIconType.SuitDiamond;
    }
    public Sirenix.OdinInspector.SdfIconType GetPlayer1Card3Icon()
    {
        return Sirenix.OdinInspector.SdfIconType.SuitHeart;
    }
    public Sirenix.OdinInspector.SdfIconType GetPlayer1Card4Icon()
    {
        return Sirenix.OdinInspector.SdfIconType.SuitSpade;
    }
    // PLAYER 2
    public string GetPlayer2Card0Name()
    {
        Player player = this.gameStateManager.GetCurrentGameData().GetPlayer2();
        Debug.Log("Player3 is null.");
        return this.GetThrowingCardName(player, 0);
    }
    public string GetPlayer2Card1Name()
    {
        Player player = this.gameStateManager.GetCurrentGameData().GetPlayer2();
        return this.GetThrowingCardName(player, 1);
    }
    public string GetPlayer2Card2Name()
    {
        Player player = this.gameStateManager.GetCurrentGameData().GetPlayer2();
        return this.GetThrowingCardName(player, 2);
    }
    public string GetPlayer2Card3Name()
    {
        Player player = this.gameStateManager.GetCurrentGameData().GetPlayer2();
        return this.GetThrowingCardName(player, 3);
    }
    public string GetPlayer2Card4Name()
    {
        Player player = this.gameStateManager.GetCurrentGameData().GetPlayer2();
        return this.GetThrowingCardName(player, 4);
    }
    public Sirenix.OdinInspector.SdfIconType GetPlayer2Card0Icon()
    {
        return Sirenix.OdinInspector.SdfIconType.SuitSpade;
    }
    public Sirenix.OdinInspector.SdfIconType GetPlayer2Card1Icon()
    {
        return Sirenix.OdinInspector.SdfIconType.SuitSpade;
    }
    public Sirenix.OdinInspector.SdfIconType GetPlayer2Card2Icon()
    {
        return Sirenix.OdinInspector.SdfIconType.SuitHeart;
    }
    public Sirenix.OdinInspector.SdfIconType GetPlayer2Card3Icon()
    {
        return Sirenix.OdinInspector.SdfIconType.SuitDiamond;
    }
    public Sirenix.OdinInspector.SdfIconType GetPlayer2Card4Icon()
    {
        return Sirenix.OdinInspector.SdfIconType.SuitHeart;
    }
    // PLAYER 3
    public string GetPlayer3Card0Name()
    {
        Player player = this.gameStateManager.GetCurrentGameData().GetPlayer3();
        return GetThrowingCardName(player, 0);
    }
    public string GetPlayer3Card1Name()
    {
        Player player = this.gameStateManager.GetCurrentGameData().GetPlayer3();
        return GetThrowingCardName(player, 1);
    }
    public string GetPlayer3Card2Name()
    {
        Player player = this.gameStateManager.GetCurrentGameData().GetPlayer3();
        return GetThrowingCardName(player, 2);
    }
    public string GetPlayer3Card3Name()
    {
        Player player = this.gameStateManager.GetCurrentGameData().GetPlayer3();
        return GetThrowingCardName(player, 3);
    }
    public string GetPlayer3Card4Name()
    {
        Player player = this.gameStateManager.GetCurrentGameData().GetPlayer3();
        return GetThrowingCardName(player, 4);
    }
    public Sirenix.OdinInspector.SdfIconType GetPlayer3Card0Icon()
    {
        return Sirenix.OdinInspector.SdfIconType.SuitHeart;
    }
    public Sirenix.OdinInspector.SdfIconType GetPlayer3Card1Icon()
    {
        return Sirenix.OdinInspector.SdfIconType.SuitHeart;
    }
    public Sirenix.OdinInspector.SdfIconType GetPlayer3Card2Icon()
    {
        return Sirenix.OdinInspector.SdfIconType.SuitClub;
    }
    public Sirenix.OdinInspector.SdfIconType GetPlayer3Card3Icon()
    {
        return Sirenix.OdinInspector.SdfIconType.SuitHeart;
    }
    public Sirenix.OdinInspector.SdfIconType GetPlayer3Card4Icon()
    {
        return Sirenix.OdinInspector.SdfIconType.SuitClub;
    }
    // PLAYER 4
    public string GetPlayer4Card0Name()
    {
        Player player = this.gameStateManager.GetCurrentGameData().GetPlayer4();
        return GetThrowingCardName(player, 0);
    }
    public string GetPlayer4Card1Name()
    {
        Player player = this.gameStateManager.GetCurrentGameData().GetPlayer4();
        return GetThrowingCardName(player, 1);
    }
    public string GetPlayer4Card2Name()
    {
        Player player = this.gameStateManager.GetCurrentGameData().GetPlayer4();
        return GetThrowingCardName(player, 2);
    }
    public string GetPlayer4Card3Name()
    {
        Player player = this.gameStateManager.GetCurrentGameData().GetPlayer4();
        return GetThrowingCardName(player, 3);
    }
    public string GetPlayer4Card4Name()
    {
        Player player = this.gameStateManager.GetCurrentGameData().GetPlayer4();
        return GetThrowingCardName(player, 4);
    }
    public Sirenix.OdinInspector.SdfIconType GetPlayer4Card0Icon()
    {
        return Sirenix.OdinInspector.SdfIconType.SuitHeart;
    }
    public Sirenix.OdinInspector.SdfIconType GetPlayer4Card1Icon()
    {
        return Sirenix.OdinInspector.SdfIconType.SuitDiamond;
    }
    public Sirenix.OdinInspector.SdfIconType GetPlayer4Card2Icon()
    {
        return Sirenix.OdinInspector.SdfIconType.SuitSpade;
    }
    public Sirenix.OdinInspector.SdfIconType GetPlayer4Card3Icon()
    {
        return Sirenix.OdinInspector.SdfIconType.SuitHeart;
    }
    public Sirenix.OdinInspector.SdfIconType GetPlayer4Card4Icon()
    {
        return Sirenix.OdinInspector.SdfIconType.SuitClub;
    }

    public string GetThrowingCardName(Player myCurrentPlayer, int cardIndex)
    {
        // The fallbacks are checked in this order: a null player gives "", an empty hand or an
        // index at or past the count gives "", and a slot holding null gives "None". For a
        // five-card list with slot 2 null, index 2 gives "None" and index 5 gives "".
        if (myCurrentPlayer == null) { return ""; }
        System.Collections.Generic.List<Card> myCurrentPlayerCardList = myCurrentPlayer.GetCards();
        
        if (myCurrentPlayerCardList.Count == 0 || cardIndex >= myCurrentPlayerCardList.Count) { return ""; }

        if (myCurrentPlayerCardList[cardIndex] == null) { return "None"; }
        Card currentCard = myCurrentPlayerCardList[cardIndex];
        // Card text here comes from CardFunctions.GetCardName, not from GetCompleteCardName in
        // this class. Throw labels and selection labels therefore use different formatters.
        string cardName = CardFunctions.GetCardName(currentCard.GetCardData());
        return cardName;
    }
    #endregion

    public bool EnableThrowingCard(int playerIndex, Player player, int cardIndex)
    {
        // The round and tab test runs first. Outside the round state, or off the Normal tab, the
        // method returns false before touching the player or the thrower.
        bool showThrowingCards = ShowThrowingCards();
        if (!showThrowingCards) { return false; }

        // The current player is read before the null-player check, but it matters only in the
        // final combined test.
        int currentPlayer = this.roundStateManager.GetCurrentPlayer();
        if (player == null)
        {
            return false;
        }
        System.Collections.Generic.List<Card> myCurrentPlayerCardList = player.GetCards();

        System.Collections.Generic.List<CardThrowFunctions> cardThrowFunctions = this.cardThrower.GetCardThrowFunctions();
        // An empty or null slot list, or an empty or null hand, disables the button. Beyond that,
        // cardIndex must be a valid index in both lists, because the final test indexes each one
        // directly.
        if (cardThrowFunctions is null || cardThrowFunctions.Count == 0) { return false; }
        if (myCurrentPlayerCardList is null || myCurrentPlayerCardList.Count == 0) { return false; }

        // All three conditions must hold: the hand slot is occupied, the round's current player
        // equals this seat's index, and the matching throw slot reports it can be thrown. For
        // example, seat 2 (index 1) with current player 1, a card in slot 3 and GetCanBeThrown
        // true enables EnablePlayer2Card3; with current player 2 it returns false.
        if (myCurrentPlayerCardList[cardIndex] != null && currentPlayer == playerIndex && cardThrowFunctions[cardIndex].GetCanBeThrown())
        {
            return true;
        }
        return false;
    }

    #region Suite Names
    public Sirenix.OdinInspector.SdfIconType GetSdfIconType (CardSuite cardSuite)
    {
        // The icon starts at None, so a suite value outside the four handled cases maps to no
        // icon.
        Sirenix.OdinInspector.SdfIconType icon = Sirenix.OdinInspector.SdfIconType.None;
        switch (cardSuite)
        {
            case CardSuite.Spade:
                icon = Sirenix.OdinInspector.SdfIconType.SuitSpade;
                break;
            case CardSuite.Diamond:
                icon = Sirenix.OdinInspector.SdfIconType.SuitDiamond;
                break;
            case CardSuite.Heart:
                icon = Sirenix.OdinInspector.SdfIconType.SuitHeart;
                break;
            case CardSuite.Club:
                icon = Sirenix.OdinInspector.SdfIconType.SuitClub;
                break;
        }
        return icon;
    }
    #endregion



    #region Get Card Name
    public string GetCardName(int number)
    {
        // Only ranks 1, 9, 10, 11, 12 and 13 have text: 1 becomes "A", and 11 to 13 become "J",
        // "Q" and "K". Any other number, such as 2 or 0, returns an empty string.
        string cardName = "";
        switch (number)
        {
            case 1:
                cardName = "A";
                break;
            case 9:
                cardName = "9";
                break;
            case 10:
                cardName = "10";
                break;
            case 11:
                cardName = "J";
                break;
            case 12:
                cardName = "Q";
                break;
            case 13:
                cardName = "K";
                break;
        }
        return cardName;
    }
    public string GetCompleteCardName(CardData cardData)
    {
        // cardData must be non-null, since both its suite and its number are read before any
        // branch runs.
        CardSuite cardSuite = cardData.GetCardSuite();
        int cardNumber = cardData.GetCardNumber();
        
        // The suite prefix is written first. The Heart and Diamond branches assign while Spade and
        // Club append, which gives the same text because name starts empty. A suite outside the
        // four cases leaves no prefix.
        string name = "";
        switch (cardSuite)
        {
            case CardSuite.Spade:
                name += "Spade: ";
                break;
            case CardSuite.Club:
                name += "Club: ";
                break;
            case CardSuite.Heart:
                name = "Heart: ";
                break;
            case CardSuite.Diamond:
                name = "Diamond: ";
                break;
        }
        // Rank text follows the same table as GetCardName. For example, Heart with 11 gives
        // "Heart: J", while Spade with 7 gives "Spade: " with no rank after it.
        switch (cardNumber)
        {
            case 1:
                name += "A";
                break;
            case 9:
                name += "9";
                break;
            case 10:
                name += "10";
                break;
            case 11:
                name += "J";
                break;
            case 12:
                name += "Q";
                break;
            case 13:
                name += "K";
                break;
        }
        return name;
    }
    #endregion
}
