// Stand-in for Taobao's public search pages (the desktop result page, the mobile search API and the
// search suggestions) that the item rank query (156 DisplayItemQueryService) reads: answers from taobao/.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PlatformServer
{
    /// <summary>
    /// taobao/search/&lt;keyword&gt;.json — the listings that a search for the keyword finds, in result order, each in
    /// the desktop page's shape {"nid","raw_title","pic_url","view_price","view_sales","shopcard":{"isTmall",
    /// "sellerCredit","totalRate","description","service","delivery"},"icon":[{"title"}]}; put there by hand.
    /// GET /taobao/search?q=&amp;s=&lt;offset&gt; — an HTML page with g_page_config (44 listings a page);
    /// GET /taobao/msearch?q=&amp;page=&amp;n= — {"totalPage","listItem":[{"item_id","title","pic_path","price","sold","isB2c"}]};
    /// GET /taobao/sug?q= — {"result":[[keyword, listing count]]}: the keywords that have listings and contain q.
    /// An unknown keyword finds nothing.
    /// </summary>
    internal class TaobaoSearchHandler
    {
        private const int PcPageSize = 44;

        private readonly string folder;

        public TaobaoSearchHandler(string folder)
        {
            this.folder = folder;
        }

        public void Handle(HttpListenerContext context, string path)
        {
            NameValueCollection p = Program.ReadParameters(context.Request, null);
            string word = p["q"] ?? string.Empty;
            lock (Program.SyncRoot)
            {
                switch (path.TrimEnd('/').ToLowerInvariant())
                {
                    case "/search":
                        Program.Write(context, 200, "text/html", this.PcPage(word, ToInt(p["s"], 0)));
                        break;
                    case "/msearch":
                        Program.Write(context, 200, "application/json", this.MobilePage(word, Math.Max(1, ToInt(p["page"], 1)), Math.Max(1, ToInt(p["n"], 20))).ToString(Formatting.None));
                        break;
                    case "/sug":
                        Program.Write(context, 200, "application/json", this.Suggest(word).ToString(Formatting.None));
                        break;
                    default:
                        Program.Write(context, 404, "text/plain", "not found");
                        break;
                }
            }
        }

        private string PcPage(string word, int offset)
        {
            JArray listings = this.Listings(word);
            JArray auctions = new JArray();
            for (int i = Math.Max(0, offset); i < listings.Count && auctions.Count < PcPageSize; i++)
            {
                auctions.Add(listings[i]);
            }
            JObject config = new JObject(
                new JProperty("mods", new JObject(
                    new JProperty("pager", new JObject(new JProperty("data", new JObject(new JProperty("totalPage", PageCount(listings.Count, PcPageSize)))))),
                    new JProperty("itemlist", new JObject(new JProperty("data", new JObject(new JProperty("auctions", auctions))))))));
            return "<html><head><title>" + HttpUtility.HtmlEncode(word) + "_淘宝搜索</title><script>\n"
                + "g_page_config = " + config.ToString(Formatting.None) + ";\n"
                + "</script></head><body></body></html>";
        }

        private JObject MobilePage(string word, int page, int size)
        {
            JArray listings = this.Listings(word);
            JArray list = new JArray();
            for (int i = (page - 1) * size; i < listings.Count && list.Count < size; i++)
            {
                JToken listing = listings[i];
                JToken shop = listing["shopcard"];
                bool isTmall = shop != null && shop.Type == JTokenType.Object && (bool?)shop["isTmall"] == true;
                list.Add(new JObject(
                    new JProperty("item_id", (string)listing["nid"]),
                    new JProperty("title", (string)listing["raw_title"]),
                    new JProperty("pic_path", (string)listing["pic_url"]),
                    new JProperty("price", (string)listing["view_price"]),
                    new JProperty("sold", Regex.Match((string)listing["view_sales"] ?? string.Empty, @"\d+").Value),
                    new JProperty("isB2c", isTmall ? "1" : "0")));
            }
            return new JObject(new JProperty("totalPage", PageCount(listings.Count, size).ToString()), new JProperty("listItem", list));
        }

        private JObject Suggest(string word)
        {
            JArray result = new JArray();
            string searchFolder = Path.Combine(this.folder, "search");
            if (word.Length > 0 && Directory.Exists(searchFolder))
            {
                foreach (string file in Directory.GetFiles(searchFolder, "*.json"))
                {
                    string keyword = Path.GetFileNameWithoutExtension(file);
                    if (keyword.IndexOf(word, StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        result.Add(new JArray(keyword, this.Listings(keyword).Count.ToString()));
                    }
                }
            }
            return new JObject(new JProperty("result", result));
        }

        /// <summary>
        /// The listings kept for the keyword; none for an unknown one.
        /// </summary>
        private JArray Listings(string word)
        {
            if (!Program.IsSafeName(word))
            {
                return new JArray();
            }
            return Program.ReadJson<JArray>(Path.Combine(this.folder, "search", word + ".json")) ?? new JArray();
        }

        private static int PageCount(int count, int size)
        {
            return (count + size - 1) / size;
        }

        private static int ToInt(string text, int defaultValue)
        {
            int value;
            return int.TryParse(text, out value) ? value : defaultValue;
        }
    }
}
