using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One entry of the discard prompt: a card of the hand that ordered up, or the up-card.
/// </summary>
[Serializable]
public class CardSwapperData
{
    [SerializeField] private CardData cardData;

    public CardSwapperData(CardData cardData)
    {
        this.cardData = cardData;
    }

    public CardData GetCardData()
    {
        return cardData;
    }
}

/// <summary>
/// Shows each seat's trump prompts and applies the choices: ordering up the up-card, naming a suit in
/// the second round, and swapping the up-card into the hand that ordered up.
/// </summary>
public class CardSuiteSetter : MonoBehaviour
{
    [SerializeField] private CurrentGameData currentGameData;
    [SerializeField] private TrumpStateManager trumpStateManager;

    [SerializeField] private GameObject player1CurrentSuiteSelection;
    [SerializeField] private GameObject player2CurrentSuiteSelection;
    [SerializeField] private GameObject player3CurrentSuiteSelection;
    [SerializeField] private GameObject player4CurrentSuiteSelection;
    [SerializeField] private GameObject player1SuiteSelectionUI;
    [SerializeField] private GameObject player2SuiteSelectionUI;
    [SerializeField] private GameObject player3SuiteSelectionUI;
    [SerializeField] private GameObject player4SuiteSelectionUI;
    [SerializeField] private GameObject player1CardSwapperUI;
    [SerializeField] private GameObject player2CardSwapperUI;
    [SerializeField] private GameObject player3CardSwapperUI;
    [SerializeField] private GameObject player4CardSwapperUI;

    /// <summary>
    /// The hand that ordered up and whether its cards face up (seat 1).
    /// </summary>
    [SerializeField] private Player player;
    [SerializeField] private bool isPlayer1;
    [SerializeField] private List<CardSwapperData> cardSwapperData = new List<CardSwapperData>();
    [SerializeField] private GameObject openCardSwapperUI;

    public void ShowPlayer1CurrentSuiteSelection() { player1CurrentSuiteSelection.SetActive(true); }
    public void ShowPlayer2CurrentSuiteSelection() { player2CurrentSuiteSelection.SetActive(true); }
    public void ShowPlayer3CurrentSuiteSelection() { player3CurrentSuiteSelection.SetActive(true); }
    public void ShowPlayer4CurrentSuiteSelection() { player4CurrentSuiteSelection.SetActive(true); }
    public void HidePlayer1CurrentSuiteSelection() { player1CurrentSuiteSelection.SetActive(false); }
    public void HidePlayer2CurrentSuiteSelection() { player2CurrentSuiteSelection.SetActive(false); }
    public void HidePlayer3CurrentSuiteSelection() { player3CurrentSuiteSelection.SetActive(false); }
    public void HidePlayer4CurrentSuiteSelection() { player4CurrentSuiteSelection.SetActive(false); }

    public void ShowPlayer1SuiteSelectionUI() { player1SuiteSelectionUI.SetActive(true); }
    public void ShowPlayer2SuiteSelectionUI() { player2SuiteSelectionUI.SetActive(true); }
    public void ShowPlayer3SuiteSelectionUI() { player3SuiteSelectionUI.SetActive(true); }
    public void ShowPlayer4SuiteSelectionUI() { player4SuiteSelectionUI.SetActive(true); }
    public void HidePlayer1SelectionUI() { player1SuiteSelectionUI.SetActive(false); }
    public void HidePlayer2SelectionUI() { player2SuiteSelectionUI.SetActive(false); }
    public void HidePlayer3SelectionUI() { player3SuiteSelectionUI.SetActive(false); }
    public void HidePlayer4SelectionUI() { player4SuiteSelectionUI.SetActive(false); }

    public void ShowPlayer1CardSwapperUI() { ShowCardSwapperUI(player1CardSwapperUI); }
    public void ShowPlayer2CardSwapperUI() { ShowCardSwapperUI(player2CardSwapperUI); }
    public void ShowPlayer3CardSwapperUI() { ShowCardSwapperUI(player3CardSwapperUI); }
    public void ShowPlayer4CardSwapperUI() { ShowCardSwapperUI(player4CardSwapperUI); }

    private void ShowCardSwapperUI(GameObject cardSwapperUI)
    {
        openCardSwapperUI = cardSwapperUI;
        cardSwapperUI.SetActive(true);
    }

    /// <summary>
    /// Seat 1 ordered up: its cards face up.
    /// </summary>
    public void SetPlayer(Player player)
    {
        SetSwapperHand(player, true);
    }

    /// <summary>
    /// Another seat ordered up: its cards stay face down.
    /// </summary>
    public void SetOtherPlayers(Player player)
    {
        SetSwapperHand(player, false);
    }

    /// <summary>
    /// Lists the hand's five cards and, last, the up-card.
    /// </summary>
    private void SetSwapperHand(Player player, bool isPlayer1)
    {
        this.player = player;
        this.isPlayer1 = isPlayer1;
        cardSwapperData = new List<CardSwapperData>();
        foreach (Card card in player.GetCards())
        {
            cardSwapperData.Add(new CardSwapperData(card.GetCardData()));
        }
        cardSwapperData.Add(new CardSwapperData(GetUpCard()));
    }

    public List<CardSwapperData> GetCardSwapperData()
    {
        return cardSwapperData;
    }

    /// <summary>
    /// Discards entry index: a hand card's slot takes the up-card, while index 5 discards the
    /// up-card itself. Then the prompt closes and the game moves on to the go-alone choice.
    /// </summary>
    public void RemoveCard(int index)
    {
        if (index < 0 || index >= cardSwapperData.Count)
        {
            return;
        }

        if (index < cardSwapperData.Count - 1)
        {
            CardData upCard = GetUpCard();
            Card card = player.GetCards()[index];
            card.SetCardData(upCard);
            card.gameObject.name = CardFunctions.GetCardName(upCard);
            card.ShowSide(isPlayer1);
        }

        openCardSwapperUI.SetActive(false);
        cardSwapperData = new List<CardSwapperData>();
        MoveToPlayAlone();
    }

    /// <summary>
    /// Trump becomes the up-card's suit.
    /// </summary>
    public void SetCurrentCardAsState()
    {
        currentGameData.SetTrumpSuite(GetUpCard().GetCardSuite());
    }

    /// <summary>
    /// After four passes the up-card's suit is turned down and can't be named.
    /// </summary>
    public void DeactivateCurrentSuite()
    {
        TrumpDisplayer.Instance.DeactivateSuite();
    }

    public bool GetHeart() { return IsAllowed(CardSuite.Heart); }
    public bool GetDiamond() { return IsAllowed(CardSuite.Diamond); }
    public bool GetClub() { return IsAllowed(CardSuite.Club); }
    public bool GetSpade() { return IsAllowed(CardSuite.Spade); }

    public void SelectHearts() { SelectSuite(CardSuite.Heart); }
    public void SelectDiamonds() { SelectSuite(CardSuite.Diamond); }
    public void SelectClubs() { SelectSuite(CardSuite.Club); }
    public void SelectSpades() { SelectSuite(CardSuite.Spade); }

    /// <summary>
    /// In the second round the seat whose turn it is names trump, and its team attacks.
    /// </summary>
    private void SelectSuite(CardSuite suite)
    {
        if (trumpStateManager.GetCounter() < 4 || !IsAllowed(suite))
        {
            return;
        }
        currentGameData.SetTrumpSuite(suite);
        currentGameData.SetAttackingTeam(trumpStateManager.GetAttackingTeam());
        currentGameData.SetAlonePlayer(trumpStateManager.GetPlayer());
        MoveToPlayAlone();
    }

    /// <summary>
    /// Read from the current deal, so a suit turned down in an earlier hand is allowed again.
    /// </summary>
    private bool IsAllowed(CardSuite suite)
    {
        return trumpStateManager.GetCounter() < 4 || GetUpCard().GetCardSuite() != suite;
    }

    private CardData GetUpCard()
    {
        return currentGameData.GetMiddleCards()[0];
    }

    private void MoveToPlayAlone()
    {
        trumpStateManager.ExitCurrentState();
        trumpStateManager.SwitchToPlayAloneState();
    }
}
