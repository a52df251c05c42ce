// Stand-in for the QQBuy open-platform server (the api.buy.qq.com/*.xhtml calls that 086 QQBuySdk
// makes): checks the OAuth signature and answers XML from qqbuy/.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;

namespace PlatformServer
{
    /// <summary>
    /// qqbuy/apps/&lt;appOAuthID&gt;.json — {"Secret"}: the apps whose signature is checked;
    /// qqbuy/cooperators/&lt;cooperatorId&gt;.json — a seller: {"Token","Name","Stores":[{...}],
    /// "Categories":[{categoryId,pcategoryId,categoryName}]}, put there by hand; a call's uin must
    /// be a seller and its accessToken that seller's Token.
    /// Answers are &lt;Response&gt;&lt;errorCode/&gt;&lt;errorMessage/&gt;...&lt;/Response&gt;; the
    /// SKU and category-changing calls carry no data the store could use and answer an error.
    /// </summary>
    internal class QQBuyHandler
    {
        private readonly string folder;

        public QQBuyHandler(string folder)
        {
            this.folder = folder;
        }

        private class CooperatorRecord
        {
            public string Token { get; set; }

            public string Name { get; set; }

            public JArray Stores { get; set; }

            public JArray Categories { get; set; }
        }

        public void Handle(HttpListenerContext context, string path)
        {
            NameValueCollection p = Program.ReadParameters(context.Request, null);
            XElement answer;
            lock (Program.SyncRoot)
            {
                answer = this.Answer(path, p);
            }
            Program.Write(context, 200, "text/xml", new XDeclaration("1.0", "utf-8", null) + answer.ToString());
        }

        private XElement Answer(string path, NameValueCollection p)
        {
            string secret = Program.AppSecret(this.folder, p["appOAuthID"]);
            if (secret == null)
            {
                return Error("2", "appOAuthID无效");
            }
            if (Sign(path, p, secret) != p["sign"])
            {
                return Error("3", "签名错误");
            }
            string uin = p["uin"];
            CooperatorRecord seller = Program.IsSafeName(uin) ? Program.ReadJson<CooperatorRecord>(Path.Combine(this.folder, "cooperators", uin + ".json")) : null;
            if (seller == null || seller.Token != p["accessToken"])
            {
                return Error("401", "accessToken无效");
            }
            if (p["cooperatorId"] != uin)
            {
                return Error("1001", "cooperatorId与uin不符");
            }
            switch (path)
            {
                case "/cooperator/getCooperatorBaseInfo.xhtml":
                    return Ok(new XElement("cooperatorId", uin), new XElement("cooperatorName", seller.Name));
                case "/shop/getStoreList.xhtml":
                    return Ok(new XElement("storeList", (seller.Stores ?? new JArray()).OfType<JObject>().Select(s => ElementOf("store", s))));
                case "/shop/getShopCategory.xhtml":
                    return Ok(new XElement("categoryList", (seller.Categories ?? new JArray()).OfType<JObject>().Select(c => ElementOf("shopCategory", c))));
                default:
                    return Error("1002", "缺少参数：" + path);
            }
        }

        /// <summary>
        /// Base64 of HMAC-SHA1 with "secret&amp;" over "POST&amp;" + encoded path + "&amp;" +
        /// encoded sorted name=value pairs (without sign): what 086 QQBuyUtils makes.
        /// </summary>
        private static string Sign(string path, NameValueCollection p, string secret)
        {
            string query = string.Join("&", p.AllKeys.Where(k => k != null && k != "sign" && !string.IsNullOrEmpty(p[k])).OrderBy(k => k, StringComparer.Ordinal).Select(k => k + "=" + p[k]));
            string source = "POST&" + Encode(path) + "&" + Encode(query);
            using (HMACSHA1 hmac = new HMACSHA1(Encoding.UTF8.GetBytes(secret + "&")))
            {
                return Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(source)));
            }
        }

        /// <summary>
        /// RFC 3986 encoding: letters, digits and -._~ stay, every other UTF-8 byte becomes %XX.
        /// </summary>
        private static string Encode(string value)
        {
            StringBuilder result = new StringBuilder();
            foreach (byte b in Encoding.UTF8.GetBytes(value))
            {
                char c = (char)b;
                if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || c == '-' || c == '.' || c == '_' || c == '~')
                {
                    result.Append(c);
                }
                else
                {
                    result.Append('%').Append(b.ToString("X2"));
                }
            }
            return result.ToString();
        }

        private static XElement ElementOf(string name, JObject fields)
        {
            return new XElement(name, fields.Properties().Select(f => new XElement(f.Name, (string)f.Value)));
        }

        private static XElement Ok(params object[] content)
        {
            return new XElement("Response", new XElement("errorCode", "0"), new XElement("errorMessage", string.Empty), content);
        }

        private static XElement Error(string code, string message)
        {
            return new XElement("Response", new XElement("errorCode", code), new XElement("errorMessage", message));
        }
    }
}
