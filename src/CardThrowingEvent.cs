/*
 * ScriptableObject event channel that passes a thrown card to its current subscribers. Raising it
 * with no subscribers does nothing.
 */
using System;
using UnityEngine;

[CreateAssetMenu(fileName = "CardThrowEvent", menuName = "Events/CardThrowEvent")]
public class CardThrowingEvent : ScriptableObject {
    public event Action<Card> cardThrowEvent;

    public void RaiseCardThrowEvent(Card card) {
        cardThrowEvent?.Invoke(card);
    }
}
