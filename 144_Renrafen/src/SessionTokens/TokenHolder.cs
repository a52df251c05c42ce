/*
 * Holds a token in an auto-property and a session key in a private field, with plain get and set
 * methods and no logic.
 */
namespace SessionTokens
{
   internal class TokenHolder
    {
        private string sessionKey;
        /// <summary>
        ///授权token
        /// </summary>
       public string Token { get; set; }

       public string GetSessionKey()
       {
           return sessionKey;
       }

       public void SetSessionKey(string value)
       {
           sessionKey = value;
       }
    }
}
