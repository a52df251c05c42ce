// Stand-in for the 1688 open-platform server (the param2/1/cn.alibaba.open/<api>/<appKey> calls
// that 001 AlibabaSdk makes): checks the HMAC-SHA1 signature and answers from alibaba/.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PlatformServer
{
    /// <summary>
    /// alibaba/apps/&lt;appKey&gt;.json — {"Secret"}: the apps whose signature is checked;
    /// alibaba/offers/&lt;offerId&gt;.json — products (offer.get);
    /// alibaba/members/&lt;memberId&gt;.json — members (member.get);
    /// alibaba/companies/&lt;memberId&gt;.json — companies (company.get);
    /// alibaba/selfcats/&lt;access_token&gt;.json — a seller's own categories (category.getSelfCatlist).
    /// All are put there by hand. Every answer is {"InvokeStartTime","InvokeCostTime","Status",
    /// "Responses":[{"Status","Result":{"Result":...}}]}; what is not there answers Status 404.
    /// </summary>
    internal class AlibabaHandler
    {
        private const string ApiPath = "param2/1/cn.alibaba.open/";

        private readonly string folder;

        public AlibabaHandler(string folder)
        {
            this.folder = folder;
        }

        public void Handle(HttpListenerContext context, string path)
        {
            DateTime start = DateTime.Now;
            NameValueCollection p = Program.ReadParameters(context.Request, null);
            JObject answer;
            lock (Program.SyncRoot)
            {
                answer = this.Answer(path, p);
            }
            answer.AddFirst(new JProperty("InvokeCostTime", (long)(DateTime.Now - start).TotalMilliseconds));
            answer.AddFirst(new JProperty("InvokeStartTime", start.ToString("yyyyMMddHHmmssfff") + "+0800"));
            Program.Write(context, 200, "application/json", answer.ToString(Formatting.None));
        }

        private JObject Answer(string path, NameValueCollection p)
        {
            int at = path.IndexOf(ApiPath, StringComparison.Ordinal);
            string[] parts = at < 0 ? new string[0] : path.Substring(at + ApiPath.Length).Split('/');
            if (parts.Length != 2)
            {
                return Error(404, "API不存在：" + path);
            }
            string api = parts[0];
            string secret = Program.AppSecret(this.folder, parts[1]);
            if (secret == null)
            {
                return Error(401, "AppKey不存在：" + parts[1]);
            }
            if (Sign(path.Substring(at), p, secret) != p["_aop_signature"])
            {
                return Error(401, "签名无效");
            }
            switch (api)
            {
                case "offer.get":
                    return this.Record("offers", p["offerId"], p["returnFields"], "产品不存在", offer => new JObject(new JProperty("Offers", new JArray(offer))));
                case "member.get":
                    return this.Record("members", p["memberId"], null, "会员不存在", member => member);
                case "company.get":
                    return this.Record("companies", p["memberId"], p["returnFields"], "公司不存在", company => company);
                case "category.getSelfCatlist":
                    if (string.IsNullOrEmpty(p["access_token"]))
                    {
                        return Error(401, "缺少access_token");
                    }
                    return this.Record("selfcats", p["access_token"], null, "没有自定义类目", cats => cats);
                default:
                    return Error(404, "API不存在：" + api);
            }
        }

        /// <summary>
        /// HMAC-SHA1 with the app secret over the URL path followed by each parameter's name and
        /// value (sorted, without _aop_signature), upper-case hex: what 001 AlibabaUtils makes.
        /// </summary>
        private static string Sign(string urlPath, NameValueCollection p, string secret)
        {
            List<string> pairs = p.AllKeys.Where(k => k != null && k != "_aop_signature" && !string.IsNullOrEmpty(p[k])).Select(k => k + p[k]).ToList();
            pairs.Sort(StringComparer.Ordinal);
            using (HMACSHA1 hmac = new HMACSHA1(Encoding.UTF8.GetBytes(secret)))
            {
                return string.Concat(hmac.ComputeHash(Encoding.UTF8.GetBytes(urlPath + string.Concat(pairs))).Select(b => b.ToString("X2")));
            }
        }

        /// <summary>
        /// Answers the record kind/&lt;id&gt;.json, keeping only returnFields when given.
        /// </summary>
        private JObject Record(string kind, string id, string returnFields, string notFound, Func<JToken, JToken> wrap)
        {
            JToken record = Program.IsSafeName(id) ? Program.ReadJson<JToken>(Path.Combine(this.folder, kind, id + ".json")) : null;
            if (record == null)
            {
                return Error(404, notFound + "：" + id);
            }
            JObject fields = record as JObject;
            if (fields != null && !string.IsNullOrEmpty(returnFields))
            {
                HashSet<string> keep = new HashSet<string>(returnFields.Split(','));
                foreach (JProperty field in fields.Properties().ToList())
                {
                    if (!keep.Contains(field.Name))
                    {
                        field.Remove();
                    }
                }
            }
            JObject answer = new JObject();
            answer["Status"] = StatusOf(200, "OK");
            answer["Responses"] = new JArray(new JObject(new JProperty("Status", StatusOf(200, "OK")), new JProperty("Result", new JObject(new JProperty("Result", wrap(record))))));
            return answer;
        }

        private static JObject StatusOf(int code, string message)
        {
            return new JObject(new JProperty("Code", code), new JProperty("Message", message));
        }

        private static JObject Error(int code, string message)
        {
            JObject answer = new JObject();
            answer["Status"] = StatusOf(code, message);
            answer["Responses"] = new JArray(new JObject(new JProperty("Status", StatusOf(code, message)), new JProperty("Exception", message)));
            return answer;
        }
    }
}
