// Stand-in for the maker's own server: the messages of its UserService (api/Msg/*) that the
// toolbox polls, shows and marks as read.
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace VendorServer
{
    /// <summary>
    /// messages.json (by hand): [{"id", "title", "content", "sender", "senderName", "receiver"
    /// (a user name; empty for everyone), "reId", "crtDate" "yyyy-MM-dd HH:mm:ss", "isDo",
    /// "shotWindow"}]. GetUserMsgsNew answers the caller's messages created at or after startTime,
    /// each with its read state; UpdateMsgReadState keeps the read state of the given ids in
    /// msgread.json ({"UserName", "MsgId", "ReadTime"}). GetProductAsks answers the rows of
    /// productasks.json (by hand) of the product code.
    /// </summary>
    public class MessageHandler : PostHandler
    {
        private readonly string _folder;

        public MessageHandler(string folder, Accounts accounts)
            : base("userservice", "api/Msg/", accounts)
        {
            this._folder = folder;
        }

        protected override JObject Answer(string name, Dictionary<string, string> fields)
        {
            string userName = this._accounts.UserOf(Field(fields, "sequence"));
            if (userName == null)
            {
                return NotLoggedIn();
            }
            switch (name)
            {
                case "GetUserMsgsNew.ashx":
                    return this.GetUserMsgs(userName, DataFile.ToTime(Field(fields, "startTime")));
                case "UpdateMsgReadState.ashx":
                    return this.UpdateMsgReadState(userName, Field(fields, "msgids"));
                case "GetProductAsks.ashx":
                    JArray asks = new JArray();
                    foreach (JObject ask in DataFile.LoadArray(this._folder, "productasks.json"))
                    {
                        if (string.Equals((string)ask["productCode"], Field(fields, "proCode"), StringComparison.OrdinalIgnoreCase))
                        {
                            asks.Add(ask);
                        }
                    }
                    JObject reply = PostOk();
                    reply["ProductAsks"] = asks;
                    return reply;
                default:
                    return null;
            }
        }

        private JObject GetUserMsgs(string userName, DateTime startTime)
        {
            string now = Now();
            JArray list = new JArray();
            lock (DataFile.Lock)
            {
                JArray reads = DataFile.LoadArray(this._folder, "msgread.json");
                foreach (JObject message in DataFile.LoadArray(this._folder, "messages.json"))
                {
                    string receiver = (string)message["receiver"];
                    if ((!string.IsNullOrEmpty(receiver) && !string.Equals(receiver, userName, StringComparison.OrdinalIgnoreCase))
                        || DataFile.ToTime((string)message["crtDate"]) < startTime)
                    {
                        continue;
                    }
                    JObject one = (JObject)message.DeepClone();
                    one["isRead"] = IsRead(reads, userName, (int)message["id"]) ? 1 : 0;
                    one["isReadDel"] = 0;
                    one["isSendDel"] = 0;
                    list.Add(one);
                }
            }
            JObject reply = PostOk();
            reply["MsgList"] = list;
            reply["lastUpdateTime"] = now;
            return reply;
        }

        private JObject UpdateMsgReadState(string userName, string msgIds)
        {
            lock (DataFile.Lock)
            {
                JArray reads = DataFile.LoadArray(this._folder, "msgread.json");
                foreach (string text in msgIds.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    int msgId;
                    if (int.TryParse(text.Trim(), out msgId) && !IsRead(reads, userName, msgId))
                    {
                        JObject read = new JObject();
                        read["UserName"] = userName;
                        read["MsgId"] = msgId;
                        read["ReadTime"] = Now();
                        reads.Add(read);
                    }
                }
                DataFile.Save(this._folder, "msgread.json", reads);
            }
            return PostOk();
        }

        private static bool IsRead(JArray reads, string userName, int msgId)
        {
            foreach (JObject read in reads)
            {
                if ((int)read["MsgId"] == msgId && string.Equals((string)read["UserName"], userName, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
