// Stand-in for the Weibo SDK (NetDimension.Weibo): sign-in and short URLs, answered by a local store folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using NetDimension.Weibo.Entities.shortUrl;
using StandIn;

namespace NetDimension.Weibo.Entities.shortUrl
{
    /// <summary>
    /// A long address and its short form.
    /// </summary>
    public class Url
    {
        public bool Result { get; set; }

        public string LongUrl { get; set; }

        public string ShortUrl { get; set; }
    }
}

namespace NetDimension.Weibo
{
    /// <summary>
    /// The app's credentials and the signed-in account. Sign-in checks the local store
    /// (appSettings key "WeiboStore", default "WeiboStore" beside the program):
    /// accounts/&lt;user name&gt;.json, put there by hand, {"UserName","Password"}.
    /// </summary>
    public class OAuth
    {
        public const string SettingKey = "WeiboStore";

        private static string folder;

        public static string Folder
        {
            get { return string.IsNullOrEmpty(folder) ? (folder = StoreFiles.DefaultFolder(SettingKey)) : folder; }
            set { folder = value; }
        }

        internal class AccountRecord
        {
            public string UserName { get; set; }

            public string Password { get; set; }
        }

        public OAuth(string appKey, string appSecret, string callbackUrl)
        {
        }

        /// <summary>
        /// The signed-in account's name (null before sign-in).
        /// </summary>
        internal string UserName { get; private set; }

        /// <summary>
        /// Signs in with the account's name and password; true when the store has that account.
        /// </summary>
        public bool ClientLoginTopassport(string userName, string password)
        {
            lock (StoreFiles.SyncRoot)
            {
                AccountRecord account = StoreFiles.IsSafeName(userName) ? StoreFiles.Read<AccountRecord>(Path.Combine(Folder, "accounts", userName + ".json")) : null;
                this.UserName = account != null && account.Password == password ? userName : null;
                return this.UserName != null;
            }
        }
    }

    /// <summary>
    /// The API of a signed-in account.
    /// </summary>
    public class Client
    {
        public Client(OAuth oauth)
        {
            this.API = new WeiboApi(oauth);
        }

        public WeiboApi API { get; private set; }
    }

    public class WeiboApi
    {
        internal WeiboApi(OAuth oauth)
        {
            this.ShortUrl = new ShortUrlInterface(oauth);
        }

        public ShortUrlInterface ShortUrl { get; private set; }
    }

    /// <summary>
    /// Short addresses: each long address gets a short code, kept in the store as
    /// urls/&lt;code&gt;.json ({"LongUrl"}); the short form is http://t.cn/&lt;code&gt;.
    /// </summary>
    public class ShortUrlInterface
    {
        private readonly OAuth oauth;

        internal ShortUrlInterface(OAuth oauth)
        {
            this.oauth = oauth;
        }

        /// <summary>
        /// The short form of each address; throws when the account is not signed in.
        /// </summary>
        public IEnumerable<Url> Shorten(params string[] urlLong)
        {
            if (this.oauth.UserName == null)
            {
                throw new InvalidOperationException("未登录微博");
            }
            List<Url> urls = new List<Url>();
            lock (StoreFiles.SyncRoot)
            {
                foreach (string longUrl in urlLong)
                {
                    Url url = new Url { LongUrl = longUrl, Result = !string.IsNullOrEmpty(longUrl) };
                    if (url.Result)
                    {
                        string code = CodeOf(longUrl);
                        StoreFiles.Write(Path.Combine(OAuth.Folder, "urls", code + ".json"), new { LongUrl = longUrl });
                        url.ShortUrl = "http://t.cn/" + code;
                    }
                    urls.Add(url);
                }
            }
            return urls;
        }

        /// <summary>
        /// Seven letters and digits made from the address's MD5, so an address always gets the
        /// same code.
        /// </summary>
        private static string CodeOf(string longUrl)
        {
            const string chars = "0123456789abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ";
            byte[] hash;
            using (MD5 md5 = MD5.Create())
            {
                hash = md5.ComputeHash(Encoding.UTF8.GetBytes(longUrl));
            }
            StringBuilder code = new StringBuilder();
            for (int i = 0; i < 7; i++)
            {
                code.Append(chars[hash[i] % chars.Length]);
            }
            return code.ToString();
        }
    }
}
