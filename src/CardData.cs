using UnityEngine;

/// <summary>
/// Asset describing one card's face, suit and value.
/// </summary>
[CreateAssetMenu(fileName = "Card", menuName = "CardGame/CardData")]
public class CardData : ScriptableObject
{
    [SerializeField]
    private Sprite cardSprite;
    [SerializeField]
    private CardSuite cardSuite;
    /// <summary>
    /// The numbering used by other code is 1 for ace, 9 to 13 for the rest, and 11 for the jack.
    /// </summary>
    [SerializeField]
    private int cardNumber = 1;

    // Returns the card sprite
    public Sprite GetCardSprite() { return cardSprite; }

    // Returns the card suite
    public CardSuite GetCardSuite() { return cardSuite; }

    // Returns the card number / value
    public int GetCardNumber() { return cardNumber; }
}
