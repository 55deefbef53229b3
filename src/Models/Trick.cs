/*
 * Records a trick: the card each player played and who won it.
 */
using System;
using System.Collections.Generic;

namespace Models
{
    [Serializable]
    public class Trick
    {
        public Dictionary<User, CardData> playedCards;
        public User winner;
    }
}
