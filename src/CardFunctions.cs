using System.Collections.Generic;
using System.Linq;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class CardFunctions
{
    /// <summary>
    /// Returns the index, among the four arguments, of the card that wins the trick. A null
    /// argument is skipped but still keeps its slot in the index count.
    /// </summary>
    public static int RankCard(
        CardData card1, CardData card2, CardData card3, CardData card4, CardSuite trumpSuite, CardSuite leadingSuit = CardSuite.None)
    {
        // Convert all the cards to a list
        List<CardData> cards = new List<CardData> { card1, card2, card3, card4 };
        // Without a led suit the lead is taken from the first non-null card, so card order
        // matters. A trick starting with null uses card2's suit.
        List<CardData> validCards = cards.Where(card => card != null).ToList();

        if (validCards.Count == 0)
        {
            throw new System.ArgumentException("At least one card must be non-null.");
        }

        // Get the suite of the first card that was played
        if (leadingSuit == CardSuite.None) leadingSuit = validCards[0].GetCardSuite();

        // Passing the same CardData object twice makes Add throw on the duplicate key.
        Dictionary<CardData, int> rankedCards = new Dictionary<CardData, int>();

        // Loop over all the valid cards
        foreach (var card in validCards)
        {
            // Get the rank
            int rank = GetCardRank(card, trumpSuite, leadingSuit);

            // Add the card to the list
            rankedCards.Add(card, rank);
        }

        // Find the highest ranked card
        CardData highestRankedCard = rankedCards
            .ToList()
            .OrderByDescending(c => c.Value)
            .First()
            .Key;

        // Return the position
        return cards.IndexOf(highestRankedCard);
    }

    /// <summary>
    /// Rank scale: jack of trump 100, left bower 99, other trump 59 to 64, lead-suit cards 39 to
    /// 44, everything else its face value. An ace counts as 14, so it ranks above the king.
    /// </summary>
    private static int GetCardRank(CardData card, CardSuite trumpSuite,CardSuite leadingSuit)
    {
        int cardValue = card.GetCardNumber() == 1 ? 14 : card.GetCardNumber();
        CardSuite suit = card.GetCardSuite();

        // Check if the card is a trump card
        if (suit == trumpSuite)
        {
            // Jack of trump
            if (cardValue == 11)
            {
                return 100;
            }
            return 50 + cardValue;
        }

        // Check if the card is the left bower (jack of the same colour as trump)
        if (cardValue == 11 && IsLeftBower(suit, trumpSuite))
        {
            return 99;  // Leftbower
        }

        // Check if the card matches the leading suit
        if (suit == leadingSuit)
        {
            return 30 + cardValue;
        }

        // Other cards
        return cardValue;
    }

    /// <summary>
    /// Pairs each suit with the other suit of the same colour.
    /// </summary>
    private static bool IsLeftBower(CardSuite cardSuite, CardSuite trumpSuite)
    {
        // Check for the suite of the same colour as trump
        return (cardSuite == CardSuite.Spade && trumpSuite == CardSuite.Club) ||
               (cardSuite == CardSuite.Club && trumpSuite == CardSuite.Spade) ||
               (cardSuite == CardSuite.Diamond && trumpSuite == CardSuite.Heart) ||
               (cardSuite == CardSuite.Heart && trumpSuite == CardSuite.Diamond);
    }
    
    /// <summary>
    /// A number outside the listed cases gives just the suit prefix. An unknown suit gives an empty
    /// prefix.
    /// </summary>
    public static string GetCardName(CardData cardData)
    {
        CardSuite suite = cardData.GetCardSuite();
        int number = cardData.GetCardNumber();
        string text = "";

        switch (suite)
        {
            case CardSuite.Diamond:
                text += "Diamond: ";
                break;
            case CardSuite.Heart:
                text += "Heart: ";
                break;
            case CardSuite.Spade:
                text += "Spade: ";
                break;
            case CardSuite.Club:
                text += "Club: ";
                break;
        }

        switch (number)
        {
            case 1:
                text += "A";
                break;
            case 9:
                text += "9";
                break;
            case 10:
                text += "10";
                break;
            case 11:
                text += "J";
                break;
            case 12:
                text += "Q";
                break;
            case 13:
                text += "K";
                break;
        }

        return text;
    }

    /// <summary>
    /// Returns one entry per input card, in order. A null card is always false.
    /// </summary>
    public static List<bool> CanBeThrown(CardSuite leadingSuite, CardSuite trumpSuite, List<Card> cards)
    {
        // The list to be returned
        List<bool> outputList = new List<bool>();
        
        // No card was played yet therefore we are first to dish so we can throw anything
        if (leadingSuite == CardSuite.None)
        {
            // Go through all of the cards
            foreach (var card in cards)
            {
                // Add the value for whether the card is there or not - it should be all valid
                outputList.Add(card != null);
            }

            return outputList;
        }

        
        // Determine whether any of them can be thrown based on the rules
        
        // Check whether any of the cards follows the leading suite
        bool anyCardMatchesSuite = cards.Any(card => card != null && GetSuiteOfCard(card, trumpSuite) == leadingSuite);

        // Go through all of the cards in the List
        foreach (var card in cards)
        {
            // Check that the card is not null
            if (card == null)
            {
                // Add that the card cannot be thrown
                outputList.Add(false);
                continue;
            }
            
            // Retrive the suite of the card, taking into account the trump
            CardSuite cardSuite = GetSuiteOfCard(card, trumpSuite);
            
            if (anyCardMatchesSuite)
            {
                // Check if the card has the same suite as the leading suite
                outputList.Add(cardSuite == leadingSuite);
            }
            else
            {
                // A player with no cards of the lead suit may play any card.
                outputList.Add(true);
            }
        }
        
        return outputList;
    }
    
    // Method to get the suit of a card, considering the trump suit and the Right and Left Bower rules
    public static CardSuite GetSuiteOfCard(Card card, CardSuite trumpSuite)
    {
        if (card == null)
        {
            return CardSuite.None;
        }
        
        // Assumes a non-null CardData. A card with no data throws here.
        CardData cardData = card.GetCardData();
        
        int cardValue = cardData.GetCardNumber();
        CardSuite cardSuite = cardData.GetCardSuite();
        
        if (cardValue == 11 && cardSuite == trumpSuite)
        {
            return trumpSuite; // Right Bower
        }
        else if (cardValue == 11 && ((trumpSuite == CardSuite.Diamond && cardSuite == CardSuite.Heart) ||
                                    (trumpSuite == CardSuite.Heart && cardSuite == CardSuite.Diamond) ||
                                    (trumpSuite == CardSuite.Spade && cardSuite == CardSuite.Club) ||
                                    (trumpSuite == CardSuite.Club && cardSuite == CardSuite.Spade)))
        {
            return trumpSuite; // Left Bower
        }
        
        // Default
        return cardSuite;
    }

}
