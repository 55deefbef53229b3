using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Throws the current player's cards onto the playing area. A card is thrown only when it belongs to
/// the player whose turn it is and may be played now; the turn's completion runs when it has landed.
/// </summary>
public class CardThrower : MonoBehaviour
{
    [SerializeField] private CurrentGameData currentGameData;
    [SerializeField] private RoundData roundData;
    [SerializeField] private PlayingArea playingArea;
    [SerializeField] private CardThrowingEvent cardThrowingEvent;
    [SerializeField] private float throwTime = 0.2f;
    [SerializeField] private Ease throwEase = Ease.OutQuart;
    [SerializeField] private int player;
    [SerializeField] private Player playerRef;
    [SerializeField] private Card thrownCard;
    [SerializeField] private List<CardThrowFunctions> cardThrowFunctions = new List<CardThrowFunctions>();
    private Action throwComplete;
    private bool isThrowing;

    void OnEnable()
    {
        cardThrowingEvent.cardThrowEvent += ThrowClickedCard;
    }

    void OnDisable()
    {
        cardThrowingEvent.cardThrowEvent -= ThrowClickedCard;
    }

    public void SetPlayer(int player)
    {
        this.player = player;
    }

    public void SetPlayerRef(Player playerRef)
    {
        this.playerRef = playerRef;
    }

    public void SetThrowComplete(Action throwComplete)
    {
        this.throwComplete = throwComplete;
    }

    public void SetThrownCard(Card thrownCard)
    {
        this.thrownCard = thrownCard;
    }

    public List<CardThrowFunctions> GetCardThrowFunctions()
    {
        return cardThrowFunctions;
    }

    /// <summary>
    /// One entry per slot of the player's hand, empty slots included, so indexes match GetCards.
    /// </summary>
    public void InitializeCardThrowingList()
    {
        List<Card> cards = playerRef.GetCards();
        List<bool> canBeThrown = CardFunctions.CanBeThrown(currentGameData.GetLeadingSuite(), currentGameData.GetTrumpSuite(), cards);
        cardThrowFunctions = new List<CardThrowFunctions>();
        for (int i = 0; i < cards.Count; i++)
        {
            CardThrowFunctions throwFunctions = new CardThrowFunctions(playerRef, i, canBeThrown[i]);
            if (cards[i] != null)
            {
                throwFunctions.SetCardData(cards[i].GetCardData());
            }
            cardThrowFunctions.Add(throwFunctions);
        }
    }

    /// <summary>
    /// A clicked card goes through its owner, so it is thrown with that seat's direction.
    /// </summary>
    private void ThrowClickedCard(Card card)
    {
        if (playerRef != null && playerRef.GetCards().Contains(card))
        {
            playerRef.ThrowCards(playerRef.GetCards().IndexOf(card));
        }
    }

    /// <summary>
    /// Records the card for its seat, takes it out of the hand and moves it to a point of the playing
    /// area that faces the thrower. Cards of other players, cards that may not be played now and
    /// throws while another card is still flying are ignored.
    /// </summary>
    public void ThrowCards(Card card, CardThrowDirection cardThrowDirection, bool isPlayer1)
    {
        if (isThrowing || card == null || playerRef == null)
        {
            return;
        }
        List<Card> cards = playerRef.GetCards();
        int index = cards.IndexOf(card);
        if (index < 0 || !CardFunctions.CanBeThrown(currentGameData.GetLeadingSuite(), currentGameData.GetTrumpSuite(), cards)[index])
        {
            return;
        }

        isThrowing = true;
        thrownCard = card;
        switch (player)
        {
            case 0:
                roundData.SetPlayer1Card(card);
                break;
            case 1:
                roundData.SetPlayer2Card(card);
                break;
            case 2:
                roundData.SetPlayer3Card(card);
                break;
            case 3:
                roundData.SetPlayer4Card(card);
                break;
        }
        playerRef.RemoveCard(card);

        if (!isPlayer1)
        {
            card.ShowSide(true);
        }

        // Anchored to the area's bottom-left corner, where GetRandomPoint measures from; the world
        // position is kept so the card flies from its slot.
        RectTransform cardRect = card.GetComponent<RectTransform>();
        cardRect.anchorMin = Vector2.zero;
        cardRect.anchorMax = Vector2.zero;
        cardRect.pivot = Vector2.one * 0.5f;
        cardRect.SetParent(playingArea.transform, true);
        cardRect.DOAnchorPos(playingArea.GetRandomPoint(cardThrowDirection), throwTime)
            .SetEase(throwEase)
            .OnComplete(() =>
            {
                playingArea.ThrowCards(card, cardThrowDirection);
                isThrowing = false;
                throwComplete?.Invoke();
            });
    }
}
