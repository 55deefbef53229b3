/*
 * Holds one player's state in a game: their hand, the card they played, readiness, trump call,
 * whether they go alone, their last action and a sync timestamp. The constructor sets these
 * defaults, and UpdateTimestamp refreshes the stamp.
 */
using System;
using System.Collections.Generic;
using UnityEngine.UI.ProceduralImage;
using UnityEngine.UI;

namespace Models
{
    [System.Serializable]
    public class PlayerState
    {
        public User player;
        public List<CardData> hand;
        public CardData playedCard;
        public bool isReady;
        
        // Trump/Euchre specific
        public TrumpCallAction trumpCall;
        public bool goingAlone;
        
        // Game state tracking
        public GameAction lastAction;
        public long timestamp; // For sync purposes

        public PlayerState(User player)
        {
            this.player = player;
            hand = new List<CardData>();
            isReady = false;
            trumpCall = TrumpCallAction.Pass;
            goingAlone = false;
            lastAction = GameAction.None;
            // Milliseconds since the Unix epoch in UTC, so stamps from different clients compare
            // without time-zone offsets.
            timestamp = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        }

        public void UpdateTimestamp()
        {
            timestamp = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        }
    }
}
