/*
 * Holds a username, a password and a ValidateData flag for a login; the strings start as null and
 * the flag as false.
 */
namespace JALVIVIK.Models.RPAFramework.Models
{
    public class LoginCredentials
    {

        string username;
        string password;
        /// <summary>
        /// Nothing in this class reads the flag; it is only stored and returned.
        /// </summary>
        bool validateData;


        public LoginCredentials()
        {
        }

        public string Username
        {
            get { return username; }
            set { username = value; }
        }


        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        public bool ValidateData
        {
            get { return validateData; }
            set { validateData = value; }
        }


    }
}
