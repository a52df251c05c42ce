/*
 * Collects a Weidian shop's products through its JSON buyer APIs. It fetches the shop's category
 * list, then pages through each category's items and maps every item to a ProductInfo with SysId
 * 18. GetItems(nick) uses all fetched categories plus id 0, with pages of 10. The overload uses
 * the caller's category ids, with pages of 100. GetProducts appends into one shared list and
 * recurses while a page comes back full. Every request goes through GetResponseContent as a UTF-8
 * GET with the shop site as referrer.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Threading;

using Renrafen.CommonUtil;

using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IDao;
using Renrafen.ToolBox.Controls;
using Renrafen.Tool.ComModule.DbEntity;
using Newtonsoft.Json;

namespace Renrafen.Tool.ComModule.CommOperate.Dao
{
    public class WeidianShopDao : BaseDao, IWeidianShopDao
    {
        #region Private Field

        private string _homepageUrl = string.Empty;
        private static object _lockObj = new object();
        private static StringBuilder _tmpContent = null;
        private static bool _useEngine = false;
        private static int _getContentIndex = -1;
        private static WebBrowser _wb = null;
        private static bool _inGet = false;
        private static string _curUrl = string.Empty;
        private static string _lastUrl = string.Empty;
        private static bool _inNavigated = false;
        #endregion

        #region 获取商品信息
        /// <summary>
        /// 获取商品列表
        /// </summary>
        /// <param name="nick"></param>
        public IList<ProductInfo> GetItems(string nick)
        {
            _getContentIndex = 0;
            List<ProductInfo> products = new List<ProductInfo>();
            if (string.IsNullOrEmpty(nick))
            {
                return products;
            }
            // GetUserSelfCatFromHomepageUrl returns null only for an empty nick, which was
            // excluded above, so dic is not null here.
            Dictionary<long, string> dic = GetUserSelfCatFromHomepageUrl(nick);
            // Category id 0 is added for products with no shop category. If the shop already
            // returned an id of 0, that entry is kept.
            if (!dic.ContainsKey(0))
            {
                dic.Add(0, "未分类");
            }
            foreach (var item in dic)
            {
                // Each category starts at offset 0 with 10 items per page. The long key is turned
                // back into text for the request.
                GetProducts(nick, products, DataConvert.ToString(item.Key), 0, 10);
            }
            return products;
        }

        /// <summary>
        /// Maps parsed category ids to names. A missing or empty cate_id becomes 0, and a repeated
        /// id keeps the last name. A failed category fetch gives an empty map; only an empty nick
        /// gives null.
        /// </summary>
        public Dictionary<long, string> GetUserSelfCatFromHomepageUrl(string nick)
        {
            Dictionary<long, string> dic = new Dictionary<long, string>();
            if (string.IsNullOrEmpty(nick))
            {
                return null;
            }
            List<NavList> nlList = GetUserSelfCat(nick);
            if (nlList != null && nlList.Count > 0)
            {
                long categoryId = 0;
                string categoryTitle = string.Empty;
                foreach (NavList item in nlList)
                {
                    categoryId = 0;
                    categoryTitle = string.Empty;
                    if (!string.IsNullOrEmpty(item.cate_id))
                    {
                        categoryId = DataConvert.ToLong(item.cate_id);
                    }
                    if (!string.IsNullOrEmpty(item.cate_name))
                    {
                        categoryTitle = item.cate_name;
                    }
                    dic[categoryId] = categoryTitle;
                }
            }
            return dic;
        }

        public IList<ProductInfo> GetItems(string nick, List<string> categoryIdList)
        {
            _getContentIndex = 0;
            List<ProductInfo> products = new List<ProductInfo>();
            // Any missing input gives an empty list.
            if (string.IsNullOrEmpty(nick) || categoryIdList == null || categoryIdList.Count == 0)
            {
                return products;
            }
            foreach (var item in categoryIdList)
            {
                // Category ids are used as given, 100 items per page.
                GetProducts(nick, products, item, 0, 100);
            }
            return products;
        }
        /// <summary>
        /// limitStart is an item offset, not a page number.
        /// </summary>
        private void GetProducts(string nick, List<ProductInfo> products, string categoryId, int limitStart, int limitNum)
        {
            if (string.IsNullOrEmpty(nick))
            {
                return;
            }
            List<ProResult> shopItems = GetCatProducts(nick, categoryId, limitStart, limitNum);
            if (shopItems != null && shopItems.Count > 0)
            {
                ProductInfo pi = null;
                foreach (var item in shopItems)
                {
                    pi = new ProductInfo();
                    pi.Url = item.h5url;
                    pi.Name = item.itemName;
                    pi.ImageUrl = item.img;
                    pi.ItemCode = item.itemID;
                    pi.SysId = 18;
                    products.Add(pi);
                }
                // Paging continues only when a page is exactly full. For example, with 10 per page
                // and results of 10, 10 and 4, the offsets requested are 0, 10 and 20, and paging
                // stops after the third request. A shop with exactly 20 items makes a third
                // request that returns nothing.
                if (shopItems.Count == limitNum)
                {
                    GetProducts(nick, products, categoryId, limitStart + limitNum, limitNum);
                }
            }
        }
        #endregion

        #region 获取微店信息
        /// <summary>
        /// 获取自己设置的店铺分类
        /// </summary>
        /// <param name="nick"></param>
        /// <returns></returns>
        private List<NavList> GetUserSelfCat(string nick)
        {
            // First asks the getList endpoint. If its reply has no non-empty "result" array, it
            // asks a second gateway endpoint keyed by retailSellerId. Either reply is deserialized
            // into weidianShopCategory. Any exception is logged and null is returned.
            if (string.IsNullOrEmpty(nick))
            {
                return null;
            }
            string shopUrl = "http://wd.api.weidian.com/wd/cate/getList?param={\"userID\":\"" + nick + "\"}";
            string responseContent = string.Empty;
            responseContent = GetResponseContent(shopUrl);
            try
            {
                string pattern = "(?is)\"result\":\\[(?<isResult>.*?)\\]";
                Regex reg = new Regex(pattern, RegexOptions.IgnoreCase);
                // GetResponseContent never returns null. An empty reply simply fails the match,
                // which triggers the second request.
                Match m = reg.Match(responseContent);
                if (m == null || !m.Success || string.IsNullOrEmpty(m.Groups["isResult"].Value))
                {
                    // The nick goes in unquoted as a JSON number; for example, nick 12345 gives
                    // {"retailSellerId":12345}.
                    shopUrl = "https://vap.gw.weidian.com/h5/fxweb/cshop.cates/1.0?request={\"retailSellerId\":" + nick + "}";
                    responseContent = GetResponseContent(shopUrl);
                }
                // If the second reply is also empty or unusable, the result is null or has no
                // categories, and the method falls through to return null.
                var json = JsonConvert.DeserializeObject<weidianShopCategory>(responseContent);
                if (json != null && json.result != null && json.result.Count > 0)
                {
                    return json.result;
                }
            }
            catch (Exception e)
            {
                Log.WriteLog("获取微店，店铺分类信息异常!" + e);
            }
            return null;
        }

        /// <summary>
        /// 网店分类下的商品
        /// </summary>
        /// <param name="categoryId"></param>
        /// <param name="limitStart">分页起始</param>
        /// <param name="limitNum">每页条数</param>
        /// <returns></returns>
        private List<ProResult> GetCatProducts(string nick, string categoryId, int limitStart, int limitNum)
        {
            // An empty nick or category id gives null, which GetProducts treats as the end of
            // paging.
            if (string.IsNullOrEmpty(nick))
            {
                return null;
            }
            if (!string.IsNullOrEmpty(categoryId))
            {
                string shopUrl = "http://wd.api.weidian.com/wd/cate/getItemsForBuyer?param={\"userID\":\"" + nick + "\",\"cate_id\":\"" + categoryId + "\",\"limitStart\":" + limitStart + ",\"limitNum\":" + limitNum + "}";
                string responseContent = string.Empty;
                responseContent = GetResponseContent(shopUrl);
                if (!string.IsNullOrEmpty(responseContent))
                {
                    // A reply containing this marker text is retried after a one-second pause, up
                    // to twice. A third such reply returns null. Thread.Sleep blocks the calling
                    // thread for each pause.
                    if (responseContent.Contains("现在人太多了"))
                    {
                        Thread.Sleep(1000);
                        responseContent = GetResponseContent(shopUrl);
                    }
                    if (!string.IsNullOrEmpty(responseContent))
                    {
                        if (responseContent.Contains("现在人太多了"))
                        {
                            Thread.Sleep(1000);
                            responseContent = GetResponseContent(shopUrl);
                        }
                        if (!string.IsNullOrEmpty(responseContent))
                        {
                            if (responseContent.Contains("现在人太多了"))
                            {
                                return null;
                            }
                            var json = JsonConvert.DeserializeObject<weidianProduct>(responseContent);
                            if (json != null && json.result != null && json.result.Count > 0)
                            {
                                foreach (ProResult item in json.result)
                                {
                                    if (!string.IsNullOrEmpty(item.h5url) && item.h5url.StartsWith("httpss://"))
                                    {
                                        item.h5url = item.h5url.Replace("httpss://", "https://");
                                    }
                                }
                                // The list is returned only when it has items; otherwise the
                                // method returns null.
                                return json.result;
                            }
                        }
                    }
                }
            }
            return null;
        }

        #endregion

        /// <summary>
        /// Same as the category and item fetchers' transport: a fresh client for each call, UTF-8
        /// GET, no cookies, and string.Empty instead of null.
        /// </summary>
        private string GetResponseContent(string shopUrl)
        {
            if (string.IsNullOrEmpty(shopUrl))
            {
                return string.Empty;
            }
            string responseContent = string.Empty;
            var commApi = new Commom.CommonApiClient();
            System.Net.CookieCollection cc = null;
            string refUrl = "http://weidian.com/";
            responseContent = commApi.Invoke(shopUrl, System.Text.Encoding.GetEncoding("UTF-8"), "GET", false, refUrl, cc);
            if (!string.IsNullOrEmpty(responseContent))
            {
                return responseContent;
            }
            return string.Empty;
        }

    }

    /// <summary>
    /// Shape of the category reply: a status block and a result list whose property names match the
    /// JSON keys.
    /// </summary>
    public class weidianShopCategory
    {
        public CatStatus status { get; set; }
        public List<NavList> result { get; set; }
    }
    public class CatStatus
    {
        public string status_code { get; set; }
        public string status_reason { get; set; }
    }
    public class NavList
    {
        public string cate_id { get; set; }
        public string cate_name { get; set; }
    }

    /// <summary>
    /// Shape of the category items reply. ProResult carries only the four fields mapped into
    /// ProductInfo.
    /// </summary>
    public class weidianProduct
    {
        public ProStatus status { get; set; }
        public List<ProResult> result { get; set; }
    }
    public class ProStatus
    {
        public string status_code { get; set; }
        public string status_reason { get; set; }
    }
    public class ProResult
    {
        public string itemID { get; set; }
        public string itemName { get; set; }
        public string img { get; set; }
        public string h5url { get; set; }
    }
}
