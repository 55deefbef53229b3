using System;
using UnityEngine;
using Object = System.Object;

/// <summary>
/// Serializable so Unity keeps the assigned card data when this tool is a field on a component.
/// </summary>
[Serializable]
public class CardThrowFunctions
{
    [SerializeField] private CardData cardData;
    [SerializeField] private Player player;
    [SerializeField] private int cardIndex;
    [SerializeField] private bool canBeThrown;

    public CardThrowFunctions(Player player, int cardIndex, bool canBeThrown)
    {
        this.player = player;
        this.cardIndex = cardIndex;
        this.canBeThrown = canBeThrown;
    }

    /// <summary>
    /// Throws the card at this index through its player, which hands it to the card thrower.
    /// </summary>
    public void ThrowCard()
    {
        Debug.Log("Throw cards");
        player.ThrowCards(cardIndex);
    }

    public bool GetCanBeThrown()
    {
        return canBeThrown;
    }

    public void SetCardData(CardData cardData)
    {
        this.cardData = cardData;
    }

    public CardData GetCardData()
    {
        return cardData;
    }
}
