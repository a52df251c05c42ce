// Stand-in for the Yupoo open-platform SDK (Open.Yp): the local store folder that answers every call.
using System;
using System.IO;
using Newtonsoft.Json;
using Open.Yp.Request;
using Open.Yp.Response;
using StandIn;

namespace Open.Yp
{
    /// <summary>
    /// The folder that stands in for Yupoo (appSettings key "YupooStore", default "YupooStore"
    /// beside the program):
    /// users/&lt;userId&gt;.json — a user {"UserId","UserName","Token"}, put there by hand; a call's token must be one of them;
    /// auth.json — {"UserId"}: the user a frob signs in as;
    /// frobs/&lt;frob&gt;.json — frobs handed out and not yet exchanged;
    /// albums/&lt;userId&gt;/&lt;albumId&gt;.json — albums created;
    /// photos/&lt;userId&gt;/&lt;photoId&gt;.json and photos/&lt;userId&gt;/files/ — photos uploaded.
    /// </summary>
    public static class YupooStore
    {
        public const string SettingKey = "YupooStore";

        public const string InvalidToken = "98";

        public const string ParamError = "100";

        private static string folder;

        public static string Folder
        {
            get { return string.IsNullOrEmpty(folder) ? (folder = StoreFiles.DefaultFolder(SettingKey)) : folder; }
            set { folder = value; }
        }

        internal class UserRecord
        {
            public string UserId { get; set; }

            public string UserName { get; set; }

            public string Token { get; set; }
        }

        internal class AuthRecord
        {
            public string UserId { get; set; }
        }

        internal class FrobRecord
        {
            public string Frob { get; set; }

            public DateTime Created { get; set; }
        }

        internal class PhotoRecord
        {
            public string Id { get; set; }

            public string AlbumId { get; set; }

            public string FileName { get; set; }

            public string Bucket { get; set; }

            public string Key { get; set; }

            public string Secret { get; set; }

            public string Url { get; set; }
        }

        internal static string PathOf(params string[] parts)
        {
            string path = Folder;
            foreach (string part in parts)
            {
                path = Path.Combine(path, part);
            }
            return path;
        }

        /// <summary>
        /// The user whose token the call carries, or null.
        /// </summary>
        internal static UserRecord FindUser(YpToken token)
        {
            if (token == null || string.IsNullOrEmpty(token.Token))
            {
                return null;
            }
            foreach (UserRecord user in StoreFiles.ReadAll<UserRecord>(PathOf("users")))
            {
                if (user.Token == token.Token)
                {
                    return user;
                }
            }
            return null;
        }

        internal static T Done<T>(T response) where T : YpResponse
        {
            return Done(response, response);
        }

        internal static T Done<T>(T response, object data) where T : YpResponse
        {
            response.Err = null;
            response.Body = JsonConvert.SerializeObject(new { stat = "ok", result = data });
            return response;
        }

        internal static T Fail<T>(T response, string code, string message) where T : YpResponse
        {
            response.Err = new YpError { Code = code, Msg = message };
            response.Body = JsonConvert.SerializeObject(new { stat = "fail", err = response.Err });
            return response;
        }
    }
}
