using System;
using UnityEngine;
using Object = System.Object;

/// <summary>
/// Serializable so Unity keeps the assigned card data when this tool is a field on a component.
/// </summary>
[Serializable]
public class CardTool
{
    [SerializeField] private CardData cardData;

    /// <summary>
    /// Only logs; no card is moved or removed here.
    /// </summary>
    public void ThrowCard()
    {
        Debug.Log("Throw cards");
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
