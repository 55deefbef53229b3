/*
 * ScriptableObject event channel. Raising it logs a message, then passes the card to every
 * subscriber, if there are any.
 */
using System;
using UnityEngine;

[CreateAssetMenu(fileName = "CardDragEvent", menuName = "Events/CardDragEvent")]
public class CardDragEvent : ScriptableObject {
    public event Action<Card> cardDragEvent;

    public void RaiseCardDragEvent(Card card) {
        Debug.Log("Raising event");
        cardDragEvent?.Invoke(card);
    }
}
