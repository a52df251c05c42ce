// Stand-in for the Paipai open-platform SDK (Open.Paipai.Request): the credentials every call carries.
namespace Open.Paipai.Request
{
    /// <summary>
    /// The application's id and key, and the user (Uin) with the AccessToken the user granted.
    /// The stand-in checks Uin and Token against the store's users; the application pair is not
    /// checked.
    /// </summary>
    public class PaiPaiToken
    {
        public string AppOAuthID { get; set; }

        public string AppOAuthkey { get; set; }

        public string Token { get; set; }

        public long Uin { get; set; }
    }
}
