// Stand-in for Taobao's mobile item detail addresses that NoFlowDelete's picture gathering (112
// GetProductPicInfoService) reads: hws.m.taobao.com/cache/wdetail|wdesc|mdesc and acs.m.taobao.com's
// mtop.taobao.detail.getdetail 6.0; answers for the items of the TOP stand-in's store.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PlatformServer
{
    /// <summary>
    /// Reads the items of the TOP stand-in's store, &lt;TopStore&gt;/items/&lt;num_iid&gt;.json (pic_url, item_imgs
    /// [{url, position}], prop_imgs [{url, properties "pid:vid"}], title, cid, desc), and answers from them:
    /// GET /mtaobao/cache/wdetail/5.0/?id= — {"ret","data":{"itemInfoModel":{"itemId","title","categoryId","picsPath"},
    ///     "descInfo":{"pcDescUrl","h5DescUrl"},"skuModel":{"skuProps":[{"propId","values":[{"valueId","imgUrl"}]}]}}};
    /// GET /mtaobao/cache/wdesc/5.0?id= — the PC description page: var wdescData = {tfsContent:'&lt;desc&gt;',...} (GBK);
    /// GET /mtaobao/cache/mdesc/5.0?id= — the H5 description: {"ret","data":{"pages":["&lt;img&gt;//picture&lt;/img&gt;"],"images"}},
    ///     the desc's pictures without their scheme (GBK);
    /// GET /mtaobao/h5/mtop.taobao.detail.getdetail/6.0/?data={"itemNumId":id} — {"ret","data":{"item":{"itemId","title",
    ///     "categoryId","images"},"skuBase":{"props":[{"pid","values":[{"vid","image"}]}]}}}.
    /// An unknown item answers ERRCODE_QUERY_DETAIL_FAIL (5.0) or FAIL_BIZ_ITEM_NOT_EXIST (6.0) with empty data.
    /// </summary>
    internal class TaobaoDetailHandler
    {
        private static readonly Regex DescImage = new Regex(@"<img[^>]*?\ssrc\s*=\s*[""']?(?<url>[^""'\s>]+)", RegexOptions.IgnoreCase);

        private readonly string topStore;
        private readonly string baseUrl;

        public TaobaoDetailHandler(string topStore, string baseUrl)
        {
            this.topStore = topStore;
            this.baseUrl = baseUrl;
        }

        public void Handle(HttpListenerContext context, string path)
        {
            NameValueCollection p = Program.ReadParameters(context.Request, null);
            string route = path.TrimEnd('/').ToLowerInvariant();
            string id = p["id"];
            if (route == "/h5/mtop.taobao.detail.getdetail/6.0")
            {
                JObject data = JsonConvert.DeserializeObject<JObject>(p["data"] ?? "{}");
                id = data == null ? null : (string)data["itemNumId"];
            }
            JObject item;
            lock (Program.SyncRoot)
            {
                item = Program.IsSafeName(id) ? Program.ReadJson<JObject>(Path.Combine(this.topStore, "items", id + ".json")) : null;
            }
            string desc = item == null ? string.Empty : (string)item["desc"] ?? string.Empty;
            switch (route)
            {
                case "/cache/wdetail/5.0":
                    Program.Write(context, 200, "application/json", this.Wdetail(id, item).ToString(Formatting.None));
                    break;
                case "/cache/wdesc/5.0":
                    string content = desc.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", "\\r").Replace("\n", "\\n");
                    Program.Write(context, 200, "text/html", "var wdescData = {tfsContent:'" + content + "',itemId:'" + id + "'};", Encoding.GetEncoding("gbk"));
                    break;
                case "/cache/mdesc/5.0":
                    List<string> images = DescImage.Matches(desc).Cast<Match>().Select(m => Regex.Replace(m.Groups["url"].Value, "^[A-Za-z]+:", string.Empty)).ToList();
                    JObject pages = new JObject(new JProperty("pages", new JArray(images.Select(i => "<img>" + i + "</img>"))), new JProperty("images", new JArray(images)));
                    Program.Write(context, 200, "application/json", Answer(item, "mdesc", "5.0", "ERRCODE_QUERY_DETAIL_FAIL::宝贝不存在", pages).ToString(Formatting.None), Encoding.GetEncoding("gbk"));
                    break;
                case "/h5/mtop.taobao.detail.getdetail/6.0":
                    Program.Write(context, 200, "application/json", this.Getdetail(id, item).ToString(Formatting.None));
                    break;
                default:
                    Program.Write(context, 404, "text/plain", "not found");
                    break;
            }
        }

        private JObject Wdetail(string id, JObject item)
        {
            JArray skuProps = new JArray(PropImages(item).Select(g => new JObject(
                new JProperty("propId", g.Key),
                new JProperty("values", new JArray(g.Select(v => new JObject(new JProperty("valueId", ToInt(v.Key)), new JProperty("imgUrl", v.Value))))))));
            JObject data = new JObject(
                new JProperty("itemInfoModel", new JObject(
                    new JProperty("itemId", id), new JProperty("title", item == null ? null : item["title"]),
                    new JProperty("categoryId", item == null ? 0 : ToInt((string)item["cid"])), new JProperty("picsPath", Pictures(item)))),
                new JProperty("descInfo", new JObject(
                    new JProperty("pcDescUrl", this.baseUrl + "/cache/wdesc/5.0?id=" + id),
                    new JProperty("h5DescUrl", this.baseUrl + "/cache/mdesc/5.0?id=" + id))),
                new JProperty("skuModel", new JObject(new JProperty("skuProps", skuProps))));
            return Answer(item, "wdetail", "5.0", "ERRCODE_QUERY_DETAIL_FAIL::宝贝不存在", data);
        }

        private JObject Getdetail(string id, JObject item)
        {
            JArray props = new JArray(PropImages(item).Select(g => new JObject(
                new JProperty("pid", g.Key),
                new JProperty("values", new JArray(g.Select(v => new JObject(new JProperty("vid", v.Key), new JProperty("image", v.Value))))))));
            JObject data = new JObject(
                new JProperty("item", new JObject(
                    new JProperty("itemId", id), new JProperty("title", item == null ? null : item["title"]),
                    new JProperty("categoryId", item == null ? null : (string)item["cid"]), new JProperty("images", Pictures(item)))),
                new JProperty("skuBase", new JObject(new JProperty("props", props))));
            return Answer(item, "mtop.taobao.detail.getdetail", "6.0", "FAIL_BIZ_ITEM_NOT_EXIST::宝贝不存在", data);
        }

        /// <summary>
        /// {"api","v","ret":["SUCCESS::调用成功"],"data"} for a stored item; for an unknown one the error and empty data.
        /// </summary>
        private static JObject Answer(JObject item, string api, string version, string notFound, JObject data)
        {
            return new JObject(
                new JProperty("api", api), new JProperty("v", version),
                new JProperty("ret", new JArray(item == null ? notFound : "SUCCESS::调用成功")),
                new JProperty("data", item == null ? new JObject() : data));
        }

        /// <summary>
        /// The main picture, then the item's other pictures by position.
        /// </summary>
        private static JArray Pictures(JObject item)
        {
            List<string> pictures = new List<string>();
            if (item != null && !string.IsNullOrEmpty((string)item["pic_url"]))
            {
                pictures.Add((string)item["pic_url"]);
            }
            if (item != null && item["item_imgs"] is JArray)
            {
                foreach (JToken image in ((JArray)item["item_imgs"]).OrderBy(i => (long?)i["position"] ?? 0))
                {
                    if (!string.IsNullOrEmpty((string)image["url"]) && !pictures.Contains((string)image["url"]))
                    {
                        pictures.Add((string)image["url"]);
                    }
                }
            }
            return new JArray(pictures);
        }

        /// <summary>
        /// The item's sale property pictures (prop_imgs, properties "pid:vid") by pid: vid and picture.
        /// </summary>
        private static IEnumerable<IGrouping<string, KeyValuePair<string, string>>> PropImages(JObject item)
        {
            JArray propImages = item == null ? null : item["prop_imgs"] as JArray;
            return (propImages ?? new JArray())
                .Select(i => new { Properties = ((string)i["properties"] ?? string.Empty).Split(':'), Url = (string)i["url"] })
                .Where(i => i.Properties.Length > 1 && !string.IsNullOrEmpty(i.Url))
                .GroupBy(i => i.Properties[0], i => new KeyValuePair<string, string>(i.Properties[1], i.Url));
        }

        private static int ToInt(string text)
        {
            int value;
            return int.TryParse(text, out value) ? value : 0;
        }
    }
}
