// Stand-in for the maker's own server: what every area of its Sop operations
// (Renrafen.Sop.<Area>.<Verb>, answered by SopHandler) shares.
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace VendorServer
{
    /// <summary>
    /// One area of the Sop operations. The reply is the JSON of the response class that 022
    /// parses (BaseResponseForSop: ErrorCode, ErrorMessage, IsError, LastUpdateTime, plus the
    /// class's own members by their C# names).
    /// </summary>
    public abstract class SopArea
    {
        protected const string TimeFormat = "yyyy-MM-ddTHH:mm:ss";

        /// <summary>
        /// Whether this area answers the operation.
        /// </summary>
        public abstract bool Answers(string op);

        /// <summary>
        /// The reply to one operation; fields are the posted values, Base64 already decoded.
        /// </summary>
        public abstract JObject Answer(string op, Dictionary<string, string> fields);

        protected static string Field(Dictionary<string, string> fields, string key)
        {
            string value;
            return fields.TryGetValue(key, out value) ? value : null;
        }

        protected static string Now()
        {
            return DateTime.Now.ToString(TimeFormat);
        }

        public static JObject Ok()
        {
            JObject reply = new JObject();
            reply["ErrorCode"] = 0;
            reply["IsError"] = false;
            reply["LastUpdateTime"] = Now();
            return reply;
        }

        /// <summary>
        /// IsError must be sent: 022 does not derive it from ErrorCode.
        /// </summary>
        public static JObject Error(int errorCode, string errorMessage)
        {
            JObject reply = new JObject();
            reply["ErrorCode"] = errorCode;
            reply["IsError"] = true;
            reply["ErrorMessage"] = errorMessage;
            return reply;
        }

        /// <summary>
        /// The answer to a caller whose Sequence is not a login of this server.
        /// </summary>
        protected static JObject NotLoggedIn()
        {
            return Error(20, "未登录或登录已失效");
        }
    }
}
