// Stand-in for the Youzan open-platform server (the kdt.* API that 146 ObdeBex calls): checks the
// md5 signature and answers from the data folder's youzan/ sub-folder.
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
    /// youzan/apps/&lt;app_id&gt;.json — {"Secret"}: the apps whose signature is checked;
    /// youzan/shops/&lt;access_token&gt;.json — the shop a token opens: {"Sid","Name","Categories":[...],"Promotions":[...],"Tags":[...]};
    /// youzan/items/&lt;Sid&gt;/&lt;item_id&gt;.json — items added and changed through the API;
    /// youzan/images/&lt;Sid&gt;/ — pictures uploaded, served back under /youzan/images/.
    /// Errors answer {"error_response":{"code","msg"}}.
    /// </summary>
    internal class YouzanHandler
    {
        private readonly string folder;
        private readonly string baseUrl;

        public YouzanHandler(string folder, string baseUrl)
        {
            this.folder = folder;
            this.baseUrl = baseUrl;
        }

        private class ShopRecord
        {
            public string Sid { get; set; }

            public string Name { get; set; }

            public JArray Categories { get; set; }

            public JArray Promotions { get; set; }

            public JArray Tags { get; set; }
        }

        public void Handle(HttpListenerContext context, string path)
        {
            if (context.Request.HttpMethod == "GET" && path.StartsWith("/openapi/jsonp2/1/system/currentTime/"))
            {
                // the reply the client reads its time offset from: callback("yyyyMMddHHmmssfff+0800")
                Program.Write(context, 200, "text/javascript", "callback(\"" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + "+0800\")");
                return;
            }
            if (context.Request.HttpMethod == "GET" && path.StartsWith("/images/"))
            {
                this.ServeImage(context, path.Substring("/images/".Length));
                return;
            }
            Dictionary<string, UploadedFile> files = new Dictionary<string, UploadedFile>();
            NameValueCollection p = Program.ReadParameters(context.Request, files);
            JObject answer;
            lock (Program.SyncRoot)
            {
                answer = this.Answer(p, files);
            }
            Program.Write(context, 200, "application/json", answer.ToString(Formatting.None));
        }

        private JObject Answer(NameValueCollection p, Dictionary<string, UploadedFile> files)
        {
            string secret = Program.AppSecret(this.folder, p["app_id"]);
            if (secret == null)
            {
                return Error(40001, "app_id 无效：" + p["app_id"]);
            }
            if (Sign(p, secret) != p["sign"])
            {
                return Error(40002, "签名错误");
            }
            string token = p["access_token"];
            ShopRecord shop = Program.IsSafeName(token) ? Program.ReadJson<ShopRecord>(Path.Combine(this.folder, "shops", token + ".json")) : null;
            if (shop == null)
            {
                return Error(40010, "access_token 无效");
            }
            string itemFolder = Path.Combine(this.folder, "items", shop.Sid);
            switch (p["method"])
            {
                case "kdt.shop.basic.get":
                    return Response(new JObject(new JProperty("sid", shop.Sid), new JProperty("name", shop.Name)));
                case "kdt.itemcategories.get":
                    return Response(new JObject(new JProperty("categories", shop.Categories ?? new JArray())));
                case "kdt.itemcategories.promotions.get":
                    return Response(new JObject(new JProperty("categories", shop.Promotions ?? new JArray())));
                case "kdt.itemcategories.tags.get":
                    return Response(new JObject(new JProperty("tags", shop.Tags ?? new JArray())));
                case "kdt.media.image.upload":
                    return this.UploadImage(shop, files);
                case "kdt.item.add":
                    return this.AddItem(shop, itemFolder, p);
                case "kdt.item.update":
                    return this.UpdateItem(itemFolder, p);
                case "kdt.item.get":
                    return this.GetItem(shop, itemFolder, p);
                case "kdt.items.onsale.get":
                    return ListItems(itemFolder, p, "1");
                case "kdt.items.inventory.get":
                    return ListItems(itemFolder, p, "0");
                default:
                    return Error(40004, "不支持的方法：" + p["method"]);
            }
        }

        /// <summary>
        /// md5(secret + the parameters' names and values sorted by name, without sign + secret),
        /// lower-case hex: what 146 MUtils.SignRequest makes.
        /// </summary>
        private static string Sign(NameValueCollection p, string secret)
        {
            StringBuilder text = new StringBuilder(secret);
            foreach (string key in p.AllKeys.Where(k => k != null && k != "sign").OrderBy(k => k, StringComparer.Ordinal))
            {
                if (!string.IsNullOrEmpty(p[key]))
                {
                    text.Append(key).Append(p[key]);
                }
            }
            text.Append(secret);
            using (MD5 md5 = MD5.Create())
            {
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(text.ToString())).Select(b => b.ToString("x2")));
            }
        }

        private JObject UploadImage(ShopRecord shop, Dictionary<string, UploadedFile> files)
        {
            UploadedFile file = files.Values.FirstOrDefault();
            if (file == null || file.Content.Length == 0)
            {
                return Error(40005, "缺少图片");
            }
            string imageFolder = Path.Combine(this.folder, "images", shop.Sid);
            long id = Program.NextId(imageFolder);
            string name = id + Path.GetExtension(file.FileName);
            Directory.CreateDirectory(imageFolder);
            File.WriteAllBytes(Path.Combine(imageFolder, name), file.Content);
            return Response(new JObject(new JProperty("image_id", id.ToString()), new JProperty("image_url", this.baseUrl + "images/" + shop.Sid + "/" + name)));
        }

        private void ServeImage(HttpListenerContext context, string relative)
        {
            string[] parts = relative.Split('/');
            string path = parts.Length == 2 && Program.IsSafeName(parts[0]) && Program.IsSafeName(parts[1]) ? Path.Combine(this.folder, "images", parts[0], parts[1]) : null;
            if (path == null || !File.Exists(path))
            {
                Program.Write(context, 404, "text/plain", "not found");
                return;
            }
            byte[] data = File.ReadAllBytes(path);
            context.Response.ContentType = "image/" + Path.GetExtension(path).TrimStart('.').Replace("jpg", "jpeg");
            context.Response.ContentLength64 = data.Length;
            context.Response.OutputStream.Write(data, 0, data.Length);
            context.Response.OutputStream.Close();
        }

        /// <summary>
        /// The item's fields are the parameters as sent (without the system parameters).
        /// </summary>
        private JObject AddItem(ShopRecord shop, string itemFolder, NameValueCollection p)
        {
            if (string.IsNullOrEmpty(p["title"]))
            {
                return Error(40005, "商品标题不能为空");
            }
            JObject item = new JObject();
            item["item_id"] = Program.NextId(itemFolder).ToString();
            item["alias"] = Guid.NewGuid().ToString("N").Substring(0, 13);
            item["detail_url"] = this.baseUrl + "items/" + shop.Sid + "/" + item["alias"];
            item["created"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            SetFields(item, p);
            Program.WriteJson(Path.Combine(itemFolder, item["item_id"] + ".json"), item);
            return Response(new JObject(new JProperty("item", Summary(item))));
        }

        private JObject UpdateItem(string itemFolder, NameValueCollection p)
        {
            string itemId = p["item_id"];
            JObject item = Program.IsSafeName(itemId) ? Program.ReadJson<JObject>(Path.Combine(itemFolder, itemId + ".json")) : null;
            if (item == null)
            {
                return Error(40006, "商品不存在：" + itemId);
            }
            SetFields(item, p);
            if (!string.IsNullOrEmpty(p["remove_image_ids"]))
            {
                HashSet<string> removed = new HashSet<string>(p["remove_image_ids"].Split(','));
                item["image_ids"] = string.Join(",", ((string)item["image_ids"] ?? string.Empty).Split(',').Where(id => id.Length > 0 && !removed.Contains(id)));
            }
            Program.WriteJson(Path.Combine(itemFolder, itemId + ".json"), item);
            return Response(new JObject(new JProperty("is_success", true), new JProperty("item", Summary(item))));
        }

        private JObject GetItem(ShopRecord shop, string itemFolder, NameValueCollection p)
        {
            JObject item = null;
            if (Program.IsSafeName(p["item_id"]))
            {
                item = Program.ReadJson<JObject>(Path.Combine(itemFolder, p["item_id"] + ".json"));
            }
            else if (!string.IsNullOrEmpty(p["alias"]) && Directory.Exists(itemFolder))
            {
                item = Directory.GetFiles(itemFolder, "*.json").Select(f => Program.ReadJson<JObject>(f)).FirstOrDefault(i => (string)i["alias"] == p["alias"]);
            }
            if (item == null)
            {
                return Error(40006, "商品不存在：" + (p["item_id"] ?? p["alias"]));
            }
            JObject answer = (JObject)item.DeepClone();
            answer.Remove("image_ids");
            answer.Remove("sku_stocks");
            string imageFolder = Path.Combine(this.folder, "images", shop.Sid);
            answer["item_imgs"] = new JArray(((string)item["image_ids"] ?? string.Empty).Split(',').Where(id => id.Length > 0).Select(id => new JObject(
                new JProperty("id", id),
                new JProperty("url", Directory.Exists(imageFolder) ? Directory.GetFiles(imageFolder, id + ".*").Select(f => this.baseUrl + "images/" + shop.Sid + "/" + Path.GetFileName(f)).FirstOrDefault() : null))));
            answer["skus"] = Skus(item);
            return Response(new JObject(new JProperty("item", answer)));
        }

        /// <summary>
        /// The SKUs from sku_stocks (a JSON list of {Price, Quantity, ItemNo, Skus:[{Key,Value}]}),
        /// numbered after the item; each property gets ids made from its text.
        /// </summary>
        private static JArray Skus(JObject item)
        {
            JArray skus = new JArray();
            JArray stocks;
            try
            {
                stocks = JArray.Parse((string)item["sku_stocks"] ?? "[]");
            }
            catch (JsonException)
            {
                return skus;
            }
            int n = 0;
            foreach (JObject stock in stocks.OfType<JObject>())
            {
                n++;
                JArray properties = new JArray();
                JArray pairs = stock.GetValue("Skus", StringComparison.OrdinalIgnoreCase) as JArray ?? new JArray();
                foreach (JObject pair in pairs.OfType<JObject>())
                {
                    string k = (string)pair.GetValue("Key", StringComparison.OrdinalIgnoreCase);
                    string v = (string)pair.GetValue("Value", StringComparison.OrdinalIgnoreCase);
                    properties.Add(new JObject(new JProperty("kid", IdOf(k)), new JProperty("vid", IdOf(k + ":" + v)), new JProperty("k", k), new JProperty("v", v)));
                }
                skus.Add(new JObject(
                    new JProperty("sku_id", long.Parse((string)item["item_id"]) * 1000 + n),
                    new JProperty("quantity", (int?)stock.GetValue("Quantity", StringComparison.OrdinalIgnoreCase) ?? 0),
                    new JProperty("price", (int?)stock.GetValue("Price", StringComparison.OrdinalIgnoreCase) ?? 0),
                    new JProperty("item_no", (string)stock.GetValue("ItemNo", StringComparison.OrdinalIgnoreCase)),
                    new JProperty("properties_name_json", properties.ToString(Formatting.None))));
            }
            return skus;
        }

        private static string IdOf(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                return (BitConverter.ToUInt32(md5.ComputeHash(Encoding.UTF8.GetBytes(text ?? string.Empty)), 0) % 100000000).ToString();
            }
        }

        /// <summary>
        /// One page of the items on sale (is_display 1) or in the warehouse (0); total_results
        /// comes last, after the items.
        /// </summary>
        private static JObject ListItems(string itemFolder, NameValueCollection p, string isDisplay)
        {
            List<JObject> items = Directory.Exists(itemFolder)
                ? Directory.GetFiles(itemFolder, "*.json").Select(f => Program.ReadJson<JObject>(f)).Where(i => ((string)i["is_display"] ?? "0") == isDisplay).OrderBy(i => long.Parse((string)i["item_id"])).ToList()
                : new List<JObject>();
            int pageSize, pageNo;
            if (!int.TryParse(p["page_size"], out pageSize) || pageSize <= 0)
            {
                pageSize = 40;
            }
            if (!int.TryParse(p["page_no"], out pageNo) || pageNo <= 0)
            {
                pageNo = 1;
            }
            string[] fields = (p["fields"] ?? "num_iid,alias,title,outer_id,detail_url").Split(',');
            JArray page = new JArray(items.Skip((pageNo - 1) * pageSize).Take(pageSize).Select(i => new JObject(fields.Select(f => new JProperty(f, FieldOf(i, f))))));
            return Response(new JObject(new JProperty("items", page), new JProperty("total_results", items.Count)));
        }

        /// <summary>
        /// A field of a list entry; num_iid is the item id and outer_id its item_no.
        /// </summary>
        private static JToken FieldOf(JObject item, string field)
        {
            switch (field)
            {
                case "num_iid": return item["item_id"];
                case "outer_id": return item["item_no"];
                default: return item[field];
            }
        }

        private static void SetFields(JObject item, NameValueCollection p)
        {
            string[] system = { "method", "v", "format", "timestamp", "access_token", "app_id", "sign_method", "sign", "item_id", "remove_image_ids" };
            foreach (string key in p.AllKeys.Where(k => k != null && !system.Contains(k)))
            {
                item[key] = p[key];
            }
        }

        private static JObject Summary(JObject item)
        {
            return new JObject(new JProperty("item_id", item["item_id"]), new JProperty("alias", item["alias"]), new JProperty("detail_url", item["detail_url"]));
        }

        private static JObject Response(JObject body)
        {
            return new JObject(new JProperty("response", body));
        }

        private static JObject Error(int code, string message)
        {
            return new JObject(new JProperty("error_response", new JObject(new JProperty("code", code), new JProperty("msg", message))));
        }
    }
}
