// Stand-in for the maker's own server: what its plain-post services share (UserService, the
// Upgrade service's tool catalogue, TopPicMove): raw form fields in, JSON of the response class out.
using System;
using System.Collections.Generic;
using System.Net;
using Newtonsoft.Json.Linq;

namespace VendorServer
{
    /// <summary>
    /// The requests of one service under one path prefix (e.g. /userservice/api/Pay/). The reply
    /// is the JSON of the response class 022 parses (BaseResponseForPost: errorCode "0" is
    /// success); a path this handler does not know gets error 22.
    /// </summary>
    public abstract class PostHandler : ServiceHandler
    {
        private readonly string _service;

        private readonly string _prefix;

        protected readonly Accounts _accounts;

        protected PostHandler(string service, string prefix, Accounts accounts)
        {
            this._service = service;
            this._prefix = prefix;
            this._accounts = accounts;
        }

        public override string Service
        {
            get { return this._service; }
        }

        public override bool Handles(string path)
        {
            return path.StartsWith(this._prefix, StringComparison.OrdinalIgnoreCase);
        }

        public override void Handle(HttpListenerContext context, string path)
        {
            JObject reply = this.Answer(path.Substring(this._prefix.Length), ReadFields(context.Request));
            WriteJson(context, reply ?? PostError("22", "未知的接口：" + path));
        }

        /// <summary>
        /// The reply to one request; name is the path after the prefix (e.g. "GetPayInfo.ashx").
        /// Null: no such request.
        /// </summary>
        protected abstract JObject Answer(string name, Dictionary<string, string> fields);

        protected static string Field(Dictionary<string, string> fields, string key)
        {
            string value;
            return fields.TryGetValue(key, out value) && value != null ? value.Trim() : string.Empty;
        }

        protected static int IntField(Dictionary<string, string> fields, string key)
        {
            int value;
            int.TryParse(Field(fields, key), out value);
            return value;
        }

        protected static JObject NotLoggedIn()
        {
            return PostError("20", "未登录或登录已失效");
        }

        protected static string Now()
        {
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}
