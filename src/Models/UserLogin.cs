/*
 * Login credentials: a login id and password, both set through the constructor.
 */
namespace Models
{
    [System.Serializable]
    public class UserLogin
    {
        public string loginId;
        public string password;

        public UserLogin(string id, string password)
        {
            this.loginId = id;
            this.password = password;
        }
    }
}
