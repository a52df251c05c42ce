// Stand-in for the maker's own server: the online confirmation (heartbeat) of its UserService
// (UserServices.asmx OnlineConfirm), the usage log (api/UserInfo/InsertTmpUserLog.ashx) and the
// host lookup (api/GetHostIpHandler.ashx).
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace VendorServer
{
    /// <summary>
    /// OnlineConfirm(loginSequence): XML text &lt;result&gt;&lt;errorCode&gt; (0 for a login of
    /// this server, 20 else); the confirmation is kept on the login (sessions.json
    /// LastOnlineTime). InsertTmpUserLog: the record is kept in userlog.json.
    /// GetHostIpHandler: every host of the maker is this machine, 127.0.0.1.
    /// </summary>
    public class OnlineHandler : SoapServiceHandler
    {
        private readonly string _folder;

        private readonly Accounts _accounts;

        public OnlineHandler(string folder, Accounts accounts)
        {
            this._folder = folder;
            this._accounts = accounts;
        }

        public override string Service
        {
            get { return "userservice"; }
        }

        public override bool Handles(string path)
        {
            return path.Equals("UserServices.asmx", StringComparison.OrdinalIgnoreCase)
                || path.StartsWith("api/UserInfo/", StringComparison.OrdinalIgnoreCase)
                || path.Equals("api/GetHostIpHandler.ashx", StringComparison.OrdinalIgnoreCase);
        }

        protected override string Answer(string method, Dictionary<string, string> fields)
        {
            switch (method)
            {
                case "OnlineConfirm":
                    return this.OnlineConfirm(Field(fields, "loginSequence"));
                case "InsertTmpUserLog":
                    if (this._accounts.UserOf(Field(fields, "sequence")) == null)
                    {
                        return "{\"errorCode\":\"20\",\"errorMessage\":\"未登录或登录已失效\"}";
                    }
                    JObject record = new JObject();
                    foreach (KeyValuePair<string, string> field in fields)
                    {
                        record[field.Key] = field.Value;
                    }
                    record["Time"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    lock (DataFile.Lock)
                    {
                        JArray records = DataFile.LoadArray(this._folder, "userlog.json");
                        records.Add(record);
                        DataFile.Save(this._folder, "userlog.json", records);
                    }
                    return "{\"errorCode\":\"0\",\"errorMessage\":\"\"}";
                case "GetHostIpHandler":
                    return "{\"errorCode\":\"0\",\"errorMessage\":\"\",\"ip\":\"127.0.0.1\"}";
                default:
                    return null;
            }
        }

        private string OnlineConfirm(string sequence)
        {
            bool online = this._accounts.ConfirmOnline(sequence);
            return "<result><errorCode>" + (online ? "0" : "20") + "</errorCode><errorMessage>"
                + (online ? string.Empty : "未登录或登录已失效") + "</errorMessage></result>";
        }
    }
}
