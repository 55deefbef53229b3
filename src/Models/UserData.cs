/*
 * Serializable data shapes for a user account, a game room and the reply to a room request, which
 * carries a message, status flag, code and room data.
 */
using System.Collections.Generic;

namespace Models
{
    [System.Serializable]
    public class User
    {
        public string userName;
        public string email;
    }

    [System.Serializable]
    public class RoomData
    {
        public string _id;
        public List<User> players;
        public string entryFee;
        public string gameLevel;
    }
    
    [System.Serializable]
    public class RoomResponse
    {
        public string msg;
        public bool status;
        public int code;
        public RoomData data;
    }
}
