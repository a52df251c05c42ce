// Stand-in for the supply platform "Mirilio" (api.supply.example) that the SupplyOfGoods tool
// (218 MirilioApiService) searches and gathers from: answers from supply/.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PlatformServer
{
    /// <summary>
    /// supply/goods/&lt;id&gt;.json — one good each: {"id","name","price","num","shopName","className","picUrl","desc","pics":[url]};
    /// put there by hand. Every call is a form POST (or GET) to /supply/good/&lt;action&gt;:
    /// search (keyword, shopName, className, page, pageSize) — {"total","goods":[good without desc and pics]}, by id order;
    /// searchByIds (ids, comma-separated) — {"goods":[...]}; searchById (id) — {"good":{...}} or {"good":null};
    /// SearchShop — {"shops":[name]}; SearchClassAll — {"classes":[name]}.
    /// </summary>
    internal class SupplyHandler
    {
        private readonly string folder;

        public SupplyHandler(string folder)
        {
            this.folder = folder;
        }

        public void Handle(HttpListenerContext context, string path)
        {
            NameValueCollection p = Program.ReadParameters(context.Request, null);
            JObject answer;
            lock (Program.SyncRoot)
            {
                List<JObject> goods = this.Goods();
                switch (path.TrimEnd('/').ToLowerInvariant())
                {
                    case "/good/search":
                        answer = Search(goods, p);
                        break;
                    case "/good/searchbyids":
                        List<string> ids = new List<string>((p["ids"] ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
                        answer = new JObject(new JProperty("goods", new JArray(goods.FindAll(g => ids.Contains((string)g["id"])).ConvertAll(Summary))));
                        break;
                    case "/good/searchbyid":
                        answer = new JObject(new JProperty("good", goods.Find(g => (string)g["id"] == p["id"])));
                        break;
                    case "/good/searchshop":
                        answer = new JObject(new JProperty("shops", Distinct(goods, "shopName")));
                        break;
                    case "/good/searchclassall":
                        answer = new JObject(new JProperty("classes", Distinct(goods, "className")));
                        break;
                    default:
                        Program.Write(context, 404, "text/plain", "not found");
                        return;
                }
            }
            Program.Write(context, 200, "application/json", answer.ToString(Formatting.None));
        }

        private static JObject Search(List<JObject> goods, NameValueCollection p)
        {
            string keyword = p["keyword"] ?? string.Empty;
            List<JObject> found = goods.FindAll(g => ((string)g["name"] ?? string.Empty).Contains(keyword)
                && (string.IsNullOrEmpty(p["shopName"]) || (string)g["shopName"] == p["shopName"])
                && (string.IsNullOrEmpty(p["className"]) || (string)g["className"] == p["className"]));
            int page = Math.Max(1, ToInt(p["page"], 1));
            int pageSize = Math.Max(1, ToInt(p["pageSize"], 20));
            JArray list = new JArray();
            for (int i = (page - 1) * pageSize; i < found.Count && list.Count < pageSize; i++)
            {
                list.Add(Summary(found[i]));
            }
            return new JObject(new JProperty("total", found.Count), new JProperty("goods", list));
        }

        private static JObject Summary(JObject good)
        {
            JObject summary = (JObject)good.DeepClone();
            summary.Remove("desc");
            summary.Remove("pics");
            return summary;
        }

        private static JArray Distinct(List<JObject> goods, string name)
        {
            JArray values = new JArray();
            HashSet<string> seen = new HashSet<string>();
            foreach (JObject good in goods)
            {
                string value = (string)good[name];
                if (!string.IsNullOrEmpty(value) && seen.Add(value))
                {
                    values.Add(value);
                }
            }
            return values;
        }

        private List<JObject> Goods()
        {
            List<JObject> goods = new List<JObject>();
            string goodsFolder = Path.Combine(this.folder, "goods");
            if (Directory.Exists(goodsFolder))
            {
                string[] files = Directory.GetFiles(goodsFolder, "*.json");
                Array.Sort(files, StringComparer.Ordinal);
                foreach (string file in files)
                {
                    goods.Add(JObject.Parse(File.ReadAllText(file)));
                }
            }
            return goods;
        }

        private static int ToInt(string text, int defaultValue)
        {
            int value;
            return int.TryParse(text, out value) ? value : defaultValue;
        }
    }
}
