/*
 * Pairs two players into one serializable team.
 */
using System;

namespace Models
{
    [Serializable]
    public class Team
    {
        public  User player1;
        public  User player2;
    }
}
