/*
 * Serializable snapshot of a whole game room: players, turn and dealer, trump, hands, trick
 * progress, team scores, phase and round. It only holds data; nothing here fills or checks it.
 */
using System;
using System.Collections.Generic;

namespace Models
{
    [Serializable]
    public class ServerState
    {
        // Room State
        public List<User> players;
        public User currentTurnPlayer;
        public User dealer;
        public CardSuite trumpSuite;
        public CardData upCard;

        // Game Progress
        public Dictionary<User, List<CardData>> playerHands;
        public List<CardData> kitty;
        /// <summary>
        /// Keyed by User reference, since User defines no equality of its own, so each player
        /// object holds at most one card in the trick.
        /// </summary>
        public Dictionary<User, CardData> currentTrick;
        public List<Trick> completedTricks;
        public Dictionary<Team, int> scores;
        public GamePhase currentPhase;
        public int roundNumber;

        // Trump/Euchre Specific
        public Team teamThatCalledTrump;
        public bool isAlone;

        // Used for online play 
        public bool isTrumpRevealed;
        public User playerWhoCalled;
        public List<CardData> playedCards;

    }
}
