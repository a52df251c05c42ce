// Stand-in for the maker's own server: the payment and order checks of its UserService
// (api/Pay/*). A billing stand-in: every service is unpaid unless a test has written a paid state
// for it into pay/paid.json; nothing here sets one.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json.Linq;

namespace VendorServer
{
    /// <summary>
    /// paid.json (written only by tests): [{"UserName", "ServiceCode", "ExpiryDate"
    /// "yyyy-MM-dd HH:mm:ss"}]; a service is paid until its ExpiryDate. GetUserService(NoMac):
    /// the caller's service with its expiryDate (empty when unpaid); GetPayInfo: needPay
    /// true/false with chargeInfo; both carry the verifyCode 022 checks. GetServiceCanOrder: the
    /// service can be ordered. UpdateServiceUseRecord keeps the uses in usage.json and answers
    /// their total. GetShortMsgServerInfo: no messages allowed; UpdateShortMsgSendCount: refused.
    /// </summary>
    public class PayHandler : PostHandler
    {
        private readonly string _folder;

        public PayHandler(string folder, Accounts accounts)
            : base("userservice", "api/Pay/", accounts)
        {
            this._folder = folder;
        }

        protected override JObject Answer(string name, Dictionary<string, string> fields)
        {
            switch (name)
            {
                case "GetShortMsgServerInfo.ashx":
                    JObject count = PostOk();
                    count["allowSendCount"] = 0;
                    return count;
                case "UpdateShortMsgSendCount.ashx":
                    return PostError("1", "没有可发送的短信条数，请先订购短信服务");
            }
            string sequence = Field(fields, "sequence");
            string userName = this._accounts.UserOf(sequence);
            if (userName == null)
            {
                return NotLoggedIn();
            }
            string serviceCode = Field(fields, "serviceCode").ToUpperInvariant();
            switch (name)
            {
                case "GetUserService.ashx":
                case "GetUserServiceNoMac.ashx":
                    return this.GetUserService(sequence, userName, serviceCode, Field(fields, "needTodayUseCount") == "1");
                case "GetPayInfo.ashx":
                    string expiryDate = this.PaidUntil(userName, serviceCode);
                    JObject payInfo = PostOk();
                    payInfo["needPay"] = expiryDate == null ? "true" : "false";
                    payInfo["chargeInfo"] = expiryDate == null ? "您尚未订购该服务，请先订购" : string.Empty;
                    payInfo["hasChildService"] = "false";
                    payInfo["VersionNum"] = "0";
                    payInfo["OrderServiceName"] = serviceCode;
                    payInfo["OrderServiceCode"] = serviceCode;
                    payInfo["verifyCode"] = Md5(sequence + serviceCode + payInfo["needPay"] + payInfo["chargeInfo"]);
                    return payInfo;
                case "GetServiceCanOrder.ashx":
                    JObject order = PostOk();
                    order["serviceCode"] = serviceCode;
                    order["serviceName"] = serviceCode;
                    order["chargeInfo"] = string.Empty;
                    return order;
                case "UpdateServiceUseRecord.ashx":
                    JObject used = PostOk();
                    used["totalUseCount"] = this.AddUse(userName, serviceCode, IntField(fields, "useNums"), false);
                    return used;
                default:
                    return null;
            }
        }

        private JObject GetUserService(string sequence, string userName, string serviceCode, bool needTodayUseCount)
        {
            string expiryDate = this.PaidUntil(userName, serviceCode);
            JObject reply = PostOk();
            reply["serviceName"] = serviceCode;
            reply["serviceCode"] = serviceCode;
            reply["isSuperService"] = "0";
            reply["limits"] = string.Empty;
            reply["expiryDate"] = expiryDate ?? string.Empty;
            reply["expiryDay"] = expiryDate == null ? "0" : Math.Ceiling((DataFile.ToTime(expiryDate) - DateTime.Now).TotalDays).ToString();
            reply["remark"] = string.Empty;
            reply["todayUseCount"] = needTodayUseCount ? this.AddUse(userName, serviceCode, 0, true) : 0;
            reply["verifyCode"] = Md5(sequence + reply["errorCode"] + reply["isSuperService"] + serviceCode + serviceCode
                + reply["limits"] + reply["expiryDate"] + reply["remark"]);
            return reply;
        }

        /// <summary>
        /// The ExpiryDate of the user's paid state of the service, or null when it is unpaid.
        /// </summary>
        private string PaidUntil(string userName, string serviceCode)
        {
            lock (DataFile.Lock)
            {
                foreach (JObject paid in DataFile.LoadArray(this._folder, "paid.json"))
                {
                    if (string.Equals((string)paid["UserName"], userName, StringComparison.OrdinalIgnoreCase)
                        && string.Equals((string)paid["ServiceCode"], serviceCode, StringComparison.OrdinalIgnoreCase)
                        && DataFile.ToTime((string)paid["ExpiryDate"]) > DateTime.Now)
                    {
                        return (string)paid["ExpiryDate"];
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Adds uses of the service (a row of usage.json) and answers the total, or with today
        /// only today's.
        /// </summary>
        private int AddUse(string userName, string serviceCode, int useNums, bool today)
        {
            string date = DateTime.Now.ToString("yyyy-MM-dd");
            int total = 0;
            lock (DataFile.Lock)
            {
                JArray uses = DataFile.LoadArray(this._folder, "usage.json");
                if (useNums > 0)
                {
                    JObject use = new JObject();
                    use["UserName"] = userName;
                    use["ServiceCode"] = serviceCode;
                    use["Date"] = date;
                    use["UseNums"] = useNums;
                    uses.Add(use);
                    DataFile.Save(this._folder, "usage.json", uses);
                }
                foreach (JObject use in uses)
                {
                    if (string.Equals((string)use["UserName"], userName, StringComparison.OrdinalIgnoreCase)
                        && (string)use["ServiceCode"] == serviceCode && (!today || (string)use["Date"] == date))
                    {
                        total += (int)use["UseNums"];
                    }
                }
            }
            return total;
        }

        /// <summary>
        /// The verify code as 022 computes it: MD5 of UTF-8, 32 upper-case hex digits, CR/LF removed first.
        /// </summary>
        private static string Md5(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text.Replace("\r", string.Empty).Replace("\n", string.Empty)));
                return BitConverter.ToString(hash).Replace("-", string.Empty);
            }
        }
    }
}
