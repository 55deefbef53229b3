using System.Collections.Generic;

using UnityEngine;

public class Player : MonoBehaviour
{
    #region Serilalized Fields

    // List of cards of the player .
    [SerializeField]
    private List<Card> cards = new List<Card>();

    // List of slots of the player.
    [SerializeField]
    private List<GameObject> slots = new List<GameObject>();

    // Flag to display cards.
    [SerializeField]
    private bool displayCards;

    // Direction to throw cards.
    [SerializeField]
    private CardThrowDirection cardThrowDirection;

    // Reference to card thrower.
    [SerializeField]
    private CardThrower cardThrower;

    // Flag to determine if the player is player1.
    [SerializeField]
    private bool isPlayer1;

    /// <summary>
    /// Delay in seconds between flipping one card and the next.
    /// </summary>
    [SerializeField]
    private float duration = 0.05f;
    #endregion Serilalized Fields

    #region Non-Serialized Fields

    // Coroutine when card is turning.
    private Coroutine cardTurningCoroutine;

    #endregion Non-Serialized Fields

    #region Contextual Component Functions

    /// <summary>
    /// Gets the slot that is filled at a given index.
    /// </summary>
    /// <param name="index">Index of the slot.</param>
    /// <returns>True if found. False otherwise.</returns>
    public bool GetSlotAtIndex(int index)
    {
        // The stored slot converts to bool, so this is false for an unassigned or destroyed slot.
        return slots[index];
    }

    /// <summary>
    /// Gets the next empty slot from the list.
    /// </summary>
    /// <returns>The next empty slot to return.</returns>
    public GameObject GetNextEmptySlot()
    {
        for (int i = 0; i < slots.Count; i++)
        {
            if (slots[i].transform.childCount == 0)
                return slots[i];
        }

        // When every slot has a child, the last slot is returned, so callers never get null from a
        // non-empty list.
        return slots[slots.Count - 1];
    }

    /// <summary>
    /// Adds a card to the list.
    /// </summary>
    /// <param name="card">The card to add.</param>
    public void AddCard(Card card)
    {
        cards.Add(card);
    }

    /// <summary>
    /// Clears the card's place in the list.
    /// </summary>
    /// <param name="card">The card to remove.</param>
    public void RemoveCard(Card card)
    {
        int indexCard = cards.IndexOf(card);

        // The entry is set to null, not removed, so later cards keep their indexes for ThrowCards;
        // a card not in the list gives index -1 and throws.
        cards[indexCard] = null;
    }

    public void DeleteChildCards()
    {
        // Removing each card before destroying it keeps the list from holding a destroyed object;
        // null entries left by RemoveCard are skipped.
        while (cards.Count > 0) {
            Card c = cards[0];
            cards.RemoveAt(0);
            if(c != null) DestroyImmediate(c.gameObject);
        }

        cards = new List<Card>();
    }
    #endregion Contextual Component Functions

    #region Network Component Functions

    /// <summary>
    /// Collects the slots from the children of the player.
    /// </summary>
    public void OnInspectorInit()
    {
        slots = new List<GameObject>();

        // Children are copied to a list first, and only then turned into slots.
        List <Transform> slotTransform = new List<Transform>();
        foreach (Transform slotItem in transform)
        {
            slotTransform.Add(slotItem);
        }
        foreach (Transform slotItem in slotTransform)
        {
            slots.Add(slotItem.gameObject);
        }
    }

    /// <summary>
    /// Throws the card at the given index owned by the player.
    /// </summary>
    public void ThrowCards(int cardIndex)
    {
        // The same card and direction go to the thrower; only the last argument follows isPlayer1.
        if (!isPlayer1)
            cardThrower.ThrowCards(cards[cardIndex], cardThrowDirection, false);
        else
            cardThrower.ThrowCards(cards[cardIndex], cardThrowDirection, true);
    }

    public List<Card> GetCards() {
        return this.cards;
    }

    #endregion Network Component Functions

    #region Audio Animator Functions

    /// <summary>
    /// Starts the card turning coroutine.
    /// </summary>
    public void TurnCards()
    {
        // A call while cards are still turning is ignored instead of starting a second pass.
        if (cardTurningCoroutine == null) {
            cardTurningCoroutine = StartCoroutine(TurnCardsCoroutine());
        }
    }

    private System.Collections.IEnumerator TurnCardsCoroutine()
    {
        for (int i = 0; i < cards.Count; i++)
        {
            // A null entry left by RemoveCard is skipped, so the field is still reset below.
            if (cards[i] != null) cards[i].ShowSide(true);
            yield return new WaitForSeconds(duration);
        }

        // Cleared only after the last card so TurnCards can start a new pass.
        cardTurningCoroutine = null;
    }
    #endregion Audio Animator Functions

}
