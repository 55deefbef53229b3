/*
 * Fields for registering a new account: user name, password and email.
 */
namespace Models
{
    [System.Serializable]
    public class UserRegister
    {
        public string userName;
        public string password;
        public string email;
    }
}
