/*
 * Holds one sign-in's user name and password as properties, plus a remember flag and a token read
 * and written through get and set methods, all plain fields with no checks.
 */
using Renrafen.ToolBox.DbEntity;

namespace Authentication
{
    class LoginAccount :Renrafen.ToolBox.Common.ViewEntityBase
    {
        string userName;
        public string UserName
        {
            get
            {
                return userName;
            }
            set
            {
                userName = value;
            }
        }

        string password;
        public string Password
        {
            get
            {
                return password;
            }
            set
            {
                 password = value;
            }
        }

        bool isRemembered;

        public bool GetIsRemembered() { return isRemembered; }
        public void SetIsRemembered(bool value) { isRemembered = value; }

        /// <summary>
        /// Null until SetToken is called; GetToken returns whatever value was last set.
        /// </summary>
        string token;

        public void SetToken(string value) { token = value; }
        public string GetToken() { return token; }
    }
}
