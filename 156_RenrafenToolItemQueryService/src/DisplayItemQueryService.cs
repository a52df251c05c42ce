/*
 * Fetches an item through the Taobao API, then finds its rank for a keyword by reading search
 * pages, PC or mobile, one at a time. GetOrderInfo drives the loop. It fetches a page through
 * GetPcPage or GetMobilePage, stores it in the result, and stops when the item appears, a page is
 * empty, the reported page count is reached or the page limit is hit. Items ranked ahead of the
 * target feed the term-frequency summary, and suggested words come from a separate request cached
 * per keyword. Failures in the search are logged and returned inside the result rather than
 * thrown.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using Renrafen.Tool.ItemQuery.Common;
using Renrafen.Tool.ItemQuery.Dao;
using Renrafen.Tool.ItemQuery.Entity;
using Renrafen.Tool.ItemQuery.IDao;
using Renrafen.Tool.ItemQuery.IService;
using Top.Api.Domain;

namespace Renrafen.Tool.ItemQuery.Service
{
    /// <summary>
    /// 宝贝排名查询业务：宝贝信息走淘宝Api，排名从淘宝搜索结果页（电脑端、手机端）中逐页查找，
    /// 最多读十页，找到宝贝所在页即停。
    /// 搜索地址取自配置 AppConfig/Domain 的 TaobaoSearch、TaobaoMobileSearch、TaobaoSuggest。
    /// </summary>
    public class DisplayItemQueryService : IDisplayItemQueryService
    {
        /// <summary>
        /// 只读前十页
        /// </summary>
        private const int MAX_PAGE = 10;

        /// <summary>
        /// 电脑端每页宝贝数，翻页参数 s 为 (页码-1)*44
        /// </summary>
        private const int PC_PAGE_SIZE = 44;

        /// <summary>
        /// 手机端每页宝贝数
        /// </summary>
        private const int MOBILE_PAGE_SIZE = 20;

        /// <summary>
        /// 宝贝集中词取出现次数最多的词语个数
        /// </summary>
        private const int TERM_COUNT = 5;

        /// <summary>
        /// 标题中分隔词语的字符
        /// </summary>
        private static readonly char[] WORD_SEPARATORS = " \t\r\n,，.。、/\\|+-_;；:：!！?？()（）[]【】《》\"'“”‘’~～*#&".ToCharArray();

        /// <summary>
        /// Backing field for Dao; it stays null until the first access.
        /// </summary>
        private ICommonDao _dao;

        /// <summary>
        /// 数据访问对象（工具不注册Dao，由业务对象自己创建）
        /// </summary>
        private ICommonDao Dao
        {
            // The DAO is created on the first access and reused for every later call on this
            // service object.
            get
            {
                if (_dao == null)
                {
                    _dao = new CommonDao();
                }
                return _dao;
            }
        }

        #region IDisplayItemQueryService 成员

        /// <summary>
        /// 获取宝贝信息
        /// </summary>
        public ItemEntity GetItemInfo(string onlineKey, out string error)
        {
            // When the DAO returns no item, null goes back and error keeps whatever the DAO set.
            Item item = Dao.GetTaoBaoItem(onlineKey, out error);
            if (item == null)
            {
                return null;
            }
            ItemEntity entity = new ItemEntity();
            entity.OnlineKey = onlineKey;
            entity.Title = item.Title;
            entity.Pic = item.PicUrl;
            entity.Price = DataConvert.ToDecimal(item.Price);
            entity.ViewSales = (int)item.SoldQuantity;
            // The delist time becomes a remaining-time text measured from the current clock, so
            // the same item gives different text at different moments.
            entity.LeftDelete = GetLeftDelete(item.DelistTime);
            // Cid is set only when positive; otherwise the entity's Cid keeps its default.
            if (item.Cid > 0)
            {
                entity.Cid = item.Cid.ToString();
            }
            return entity;
        }

        /// <summary>
        /// 取宝贝标题中的词语作关键词（标题按空格和标点分开，两个字以上，不重复）
        /// </summary>
        public List<string> GetItemsKeyWords(ItemEntity item, out string error)
        {
            error = string.Empty;
            // A title of - counts as missing. The caller then gets an empty list and a message,
            // never null.
            if (item == null || string.IsNullOrEmpty(item.Title) || item.Title == "-")
            {
                error = "没有获取到宝贝的标题，请手动输入关键词";
                return new List<string>();
            }
            return SplitWords(item.Title);
        }

        /// <summary>
        /// 查询宝贝在电脑端搜索该关键词时的排名
        /// </summary>
        public WordOrderDetailEntity GetItemPcOrderInfo(string word, string onlineKey)
        {
            return GetOrderInfo(word, onlineKey, false);
        }

        /// <summary>
        /// 查询宝贝在手机端搜索该关键词时的排名
        /// </summary>
        public WordOrderDetailEntity GetItemMobileOrderInfo(string word, string onlineKey)
        {
            return GetOrderInfo(word, onlineKey, true);
        }

        #endregion

        #region 私有方法

        /// <summary>
        /// 逐页读取搜索结果，找到宝贝即停；记下各页列表、宝贝排名、淘宝推荐词和排名在前宝贝的集中词
        /// </summary>
        private WordOrderDetailEntity GetOrderInfo(string word, string onlineKey, bool isMobile)
        {
            // The result is returned in every case; on failure it carries Success false and Error.
            WordOrderDetailEntity result = new WordOrderDetailEntity();
            result.Wrod = word;
            try
            {
                // The config key picks mobile or PC search. Without a URL the method returns a
                // failed result before any request is made.
                string searchUrl = AppConfig.GetConfig("AppConfig", "Domain", isMobile ? "TaobaoMobileSearch" : "TaobaoSearch");
                if (string.IsNullOrEmpty(searchUrl))
                {
                    result.Success = false;
                    result.Error = "没有设置淘宝搜索地址";
                    return result;
                }
                List<ItemEntity> frontItems = new List<ItemEntity>();
                int itemCount = 0;
                // pageIndex is 1-based, matching the page numbers in the rank text and the PC
                // offset formula.
                for (int pageIndex = 1; pageIndex <= MAX_PAGE; pageIndex++)
                {
                    int totalPage;
                    List<ItemEntity> items = isMobile
                        ? GetMobilePage(searchUrl, word, pageIndex, out totalPage)
                        : GetPcPage(searchUrl, word, pageIndex, out totalPage);
                    // Each page is stored and the counters updated before the item check, so
                    // PageCount and ItemCount include the page where the item was found.
                    result.AddItemList(pageIndex, items);
                    result.PageCount = pageIndex;
                    itemCount += items.Count;
                    result.ItemCount = itemCount;

                    // Matching compares OnlineKey strings exactly, so the key must be in the same
                    // form as the nid or item_id read from the page.
                    ItemEntity found = items.Find(x => x.OnlineKey == onlineKey);
                    if (found != null)
                    {
                        result.SearchItem = found;
                        result.SearchItemPageIndex = found.PageIndex;
                        result.SearchItemIndex = found.Index;
                        result.SearchItemOrder = found.Order;
                        // Only the items above the target on its page are added. For example, if
                        // the target is at position 3, positions 1 and 2 are added.
                        frontItems.AddRange(items.GetRange(0, items.IndexOf(found)));
                        break;
                    }
                    frontItems.AddRange(items);
                    // Stopping on an empty page or when pageIndex reaches totalPage avoids
                    // requesting pages past the end. A totalPage of 0 or 1 ends the loop after the
                    // first page.
                    if (items.Count == 0 || pageIndex >= totalPage)
                    {
                        break;
                    }
                }
                // Term frequency and suggestions are built whether or not the item was found. When
                // it was not found, frontItems holds every item read.
                result.TermFrequency = GetTermFrequency(frontItems);
                // GetSuggestWords catches its own download and parse errors and returns an empty
                // string instead of failing the search.
                result.SuggestWord = GetSuggestWords(word);
            }
            catch (Exception ex)
            {
                // Any failure in a download, the page shape or the JSON ends the search. Pages
                // already added stay in the result alongside the error.
                Log.WriteLog(word + "||" + onlineKey, ex);
                result.Success = false;
                result.Error = "查询遇到异常情况：" + ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 电脑端搜索页：页面中 g_page_config 的 itemlist 为宝贝列表，pager 为页数
        /// </summary>
        private List<ItemEntity> GetPcPage(string searchUrl, string word, int pageIndex, out int totalPage)
        {
            // s is the item offset, so page 3 gives s = 88.
            string url = searchUrl + "?q=" + Uri.EscapeDataString(word) + "&s=" + ((pageIndex - 1) * PC_PAGE_SIZE);
            string html = Download(url);
            // The lazy {.*?} with Singleline ends at the first }; followed by a line break or the
            // end of the text, so the JSON block must close that way.
            Match match = Regex.Match(html, @"g_page_config\s*=\s*(?<json>\{.*?\});\s*(\r|\n|$)", RegexOptions.Singleline);
            if (!match.Success)
            {
                // The thrown exception is caught in GetOrderInfo and becomes a failed result.
                throw new Exception("搜索结果页中没有宝贝列表");
            }
            JObject config = JObject.Parse(match.Groups["json"].Value);
            totalPage = DataConvert.ToInt((string)config.SelectToken("mods.pager.data.totalPage"));
            List<ItemEntity> items = new List<ItemEntity>();
            JArray auctions = config.SelectToken("mods.itemlist.data.auctions") as JArray;
            // With no auctions array an empty list comes back, which makes GetOrderInfo stop.
            if (auctions == null)
            {
                return items;
            }
            foreach (JToken auction in auctions)
            {
                // Positions are 1-based within each page: the count already added plus one.
                ItemEntity item = NewItem(pageIndex, items.Count + 1);
                item.OnlineKey = (string)auction["nid"];
                item.Title = (string)auction["raw_title"];
                item.Pic = (string)auction["pic_url"];
                item.Price = DataConvert.ToDecimal((string)auction["view_price"]);
                item.ViewSales = GetSales((string)auction["view_sales"]);
                JToken shop = auction["shopcard"];
                if (shop != null && shop.Type == JTokenType.Object)
                {
                    item.IsTmall = DataConvert.ToBoolean((string)shop["isTmall"]);
                    item.SellerCredit = DataConvert.ToInt((string)shop["sellerCredit"]);
                    // totalRate is divided by 100, so 9980 would become 99.8.
                    item.GoodRatePercent = DataConvert.ToDouble((string)shop["totalRate"]) / 100;
                    item.Description = GetScore(shop["description"]);
                    item.Service = GetScore(shop["service"]);
                    item.Delivery = GetScore(shop["delivery"]);
                }
                else
                {
                    // Without a shopcard object the item counts as not Tmall, and its shop scores
                    // keep their defaults.
                    item.IsTmall = false;
                }
                JArray icons = auction["icon"] as JArray;
                if (icons != null)
                {
                    foreach (JToken icon in icons)
                    {
                        // Any icon whose title contains 新品 marks the item as new; other icons
                        // leave the flag as it is.
                        if (DataConvert.ToString((string)icon["title"]).Contains("新品"))
                        {
                            item.IsNewProduct = true;
                        }
                    }
                }
                items.Add(item);
            }
            return items;
        }

        /// <summary>
        /// 手机端搜索接口：listItem 为宝贝列表，totalPage 为页数
        /// </summary>
        private List<ItemEntity> GetMobilePage(string searchUrl, string word, int pageIndex, out int totalPage)
        {
            // The mobile search pages by page number rather than by offset, and its response is
            // parsed directly as JSON instead of being cut out of HTML.
            string url = searchUrl + "?q=" + Uri.EscapeDataString(word) + "&page=" + pageIndex + "&n=" + MOBILE_PAGE_SIZE + "&m=api4h5";
            JObject json = JObject.Parse(Download(url));
            // Unlike the PC page, a missing listItem is not an error; it just yields an empty
            // list.
            totalPage = DataConvert.ToInt((string)json["totalPage"]);
            List<ItemEntity> items = new List<ItemEntity>();
            JArray list = json["listItem"] as JArray;
            if (list == null)
            {
                return items;
            }
            foreach (JToken listItem in list)
            {
                ItemEntity item = NewItem(pageIndex, items.Count + 1);
                item.OnlineKey = (string)listItem["item_id"];
                item.Title = (string)listItem["title"];
                item.Pic = (string)listItem["pic_path"];
                item.Price = DataConvert.ToDecimal((string)listItem["price"]);
                item.ViewSales = GetSales((string)listItem["sold"]);
                // Only an isB2c value of exactly 1 marks the item as Tmall.
                item.IsTmall = DataConvert.ToString((string)listItem["isB2c"]) == "1";
                items.Add(item);
            }
            return items;
        }

        /// <summary>
        /// 新的列表宝贝，排名文字为“第x页第y位”
        /// </summary>
        private static ItemEntity NewItem(int pageIndex, int index)
        {
            ItemEntity item = new ItemEntity();
            item.PageIndex = pageIndex;
            item.Index = index;
            // Example: page 2, position 5 gives 第2页第5位.
            item.Order = string.Format("第{0}页第{1}位", pageIndex, index);
            return item;
        }

        /// <summary>
        /// 淘宝推荐词：搜索下拉提示的词，以逗号分隔；按关键词缓存
        /// </summary>
        private string GetSuggestWords(string word)
        {
            string cacheKey = "suggest|" + word;
            // Only null means a cache miss, so a cached empty string is returned as a valid
            // answer.
            string cached = CacheDb.Get(cacheKey) as string;
            if (cached != null)
            {
                return cached;
            }
            string suggestUrl = AppConfig.GetConfig("AppConfig", "Domain", "TaobaoSuggest");
            if (string.IsNullOrEmpty(suggestUrl))
            {
                // Without a suggest URL nothing is cached, so the config is read again on the next
                // call.
                return string.Empty;
            }
            List<string> words = new List<string>();
            try
            {
                JObject json = JObject.Parse(Download(suggestUrl + "?code=utf-8&q=" + Uri.EscapeDataString(word)));
                JArray list = json["result"] as JArray;
                if (list != null)
                {
                    foreach (JToken suggest in list)
                    {
                        // Each result entry may be an array whose first element is the word, or a
                        // plain string; blanks and repeats are skipped.
                        string text = suggest is JArray ? (string)suggest[0] : (string)suggest;
                        if (!string.IsNullOrEmpty(text) && !words.Contains(text))
                        {
                            words.Add(text);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // No suggestions is not a failed search.
                Log.WriteLog("获取淘宝推荐词出错：" + word, ex);
                // A failure returns empty without caching, so the next call for the same word
                // tries again.
                return string.Empty;
            }
            // Only a successful request reaches the cache, even when it found no words.
            string result = string.Join(",", words.ToArray());
            CacheDb.Add(cacheKey, result);
            return result;
        }

        /// <summary>
        /// 宝贝集中词：排名在前宝贝名称中出现次数最多的5个词语，以逗号分隔
        /// </summary>
        private static string GetTermFrequency(List<ItemEntity> items)
        {
            Dictionary<string, int> counts = new Dictionary<string, int>();
            List<string> order = new List<string>();
            foreach (ItemEntity item in items)
            {
                // SplitWords removes repeats within one title, so a term counts once per item. A
                // word that appears in three titles counts 3.
                foreach (string term in SplitWords(item.Title))
                {
                    if (counts.ContainsKey(term))
                    {
                        counts[term]++;
                    }
                    else
                    {
                        counts.Add(term, 1);
                        // order records first appearance and serves as the tie-break in the sort.
                        order.Add(term);
                    }
                }
            }
            // Most frequent first; equal counts keep the order of first appearance.
            List<string> sorted = new List<string>(order);
            // Example: counts A 2, B 3, C 2, first seen in the order A, B, C, sort to B, A, C.
            sorted.Sort((a, b) => counts[a] != counts[b] ? counts[b].CompareTo(counts[a]) : order.IndexOf(a).CompareTo(order.IndexOf(b)));
            if (sorted.Count > TERM_COUNT)
            {
                // Fewer than five distinct terms are returned as they are; an empty item list
                // gives an empty string.
                sorted = sorted.GetRange(0, TERM_COUNT);
            }
            return string.Join(",", sorted.ToArray());
        }

        /// <summary>
        /// 标题按空格和标点分成词语，两个字以上，不重复
        /// </summary>
        private static List<string> SplitWords(string title)
        {
            List<string> words = new List<string>();
            if (string.IsNullOrEmpty(title))
            {
                return words;
            }
            // Splitting drops empty pieces, and single-character pieces are skipped next. For
            // example, 女装 T恤 夏 新款 gives 女装, T恤 and 新款.
            foreach (string part in title.Split(WORD_SEPARATORS, StringSplitOptions.RemoveEmptyEntries))
            {
                string word = part.Trim();
                if (word.Length >= 2 && !words.Contains(word))
                {
                    words.Add(word);
                }
            }
            return words;
        }

        /// <summary>
        /// 成交量文字，如“1234人付款”、“1.2万人付款”、“567”
        /// </summary>
        private static int GetSales(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return 0;
            }
            // Only the first number in the text is used. For example, 1.2万人付款 gives 1.2 × 10000 =
            // 12000, and 1234人付款 gives 1234.
            Match match = Regex.Match(text, @"(?<num>\d+(\.\d+)?)(?<wan>万)?");
            if (!match.Success)
            {
                return 0;
            }
            // The invariant culture keeps . as the decimal point whatever the machine's locale.
            double sales = double.Parse(match.Groups["num"].Value, CultureInfo.InvariantCulture);
            if (match.Groups["wan"].Success)
            {
                sales *= 10000;
            }
            // The cast drops any fraction, so 1.25万 gives 12500.
            return (int)sales;
        }

        /// <summary>
        /// 店铺评分，如 [482,1,150] 为 4.82
        /// </summary>
        private static double GetScore(JToken token)
        {
            JArray scores = token as JArray;
            if (scores == null || scores.Count == 0)
            {
                return 0;
            }
            // Only the first array element is read; the rest are ignored.
            return DataConvert.ToDouble((string)scores[0]) / 100;
        }

        /// <summary>
        /// 距下架时间，如“2天3小时15分”；已过下架时间为“已下架”；无时间为“-”
        /// </summary>
        private static string GetLeftDelete(string delistTime)
        {
            DateTime time;
            // An empty or unparsable time gives -. Parsing uses the invariant culture.
            if (string.IsNullOrEmpty(delistTime) || !DateTime.TryParse(delistTime, CultureInfo.InvariantCulture, DateTimeStyles.None, out time))
            {
                return "-";
            }
            // The remaining time is measured against local DateTime.Now. Example: 50 hours 15
            // minutes left gives 2天2小时15分.
            TimeSpan left = time - DateTime.Now;
            if (left <= TimeSpan.Zero)
            {
                return "已下架";
            }
            return string.Format("{0}天{1}小时{2}分", left.Days, left.Hours, left.Minutes);
        }

        /// <summary>
        /// 读取页面文本（UTF-8）
        /// </summary>
        private static string Download(string url)
        {
            // A new WebClient is created per request and disposed after each download.
            using (WebClient client = new WebClient())
            {
                // The encoding is set explicitly so the pages' Chinese text is decoded as UTF-8
                // rather than with WebClient's default encoding.
                client.Encoding = Encoding.UTF8;
                return client.DownloadString(url);
            }
        }

        #endregion
    }
}
