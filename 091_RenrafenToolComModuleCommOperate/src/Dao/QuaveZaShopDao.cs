/*
 * Scrapes a shop's products and self-defined categories from the platform's mobile web pages. Each
 * page is fetched as UTF-8 text through CommonApiClient, and data is picked out with regular
 * expressions. GetItems with only a shop id pages through the shop's all-goods listing. The
 * overload with category ids first turns each page-level category alias into a tag code through
 * GetCategoryCode, then pages through each tag listing. GetProducts appends into one caller-owned
 * list and calls itself for the next page while a page yields goods, so results from every
 * category collect in that single list.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using Renrafen.CommonUtil;

using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IDao;
using Renrafen.ToolBox.Controls;
using Renrafen.Tool.ComModule.DbEntity;
using Newtonsoft.Json;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;


namespace Renrafen.Tool.ComModule.CommOperate.Dao
{
    public class QuaveZaShopDao : BaseDao, IQuaveZaShopDao
    {
        #region Private Field

        private string _homepageUrl = string.Empty;
        private static object _lockObj = new object();
        private static StringBuilder _tmpContent = null;
        private static bool _useEngine = false;
        /// <summary>
        /// Static, so every instance and thread shares this value; both GetItems overloads reset it
        /// to 0 before fetching.
        /// </summary>
        private static int _getContentIndex = -1;
        private static WebBrowser _wb = null;
        private static bool _inGet = false;
        private static string _curUrl = string.Empty;
        private static string _lastUrl = string.Empty;
        private static bool _inNavigated = false;
        #endregion
        /// <summary>
        /// Static, so one dictionary is shared by all instances of this class.
        /// </summary>
        static Dictionary<string, string> dicCategory = new Dictionary<string, string>();
        #region 获取商品信息
        /// <summary>
        /// 获取商品列表
        /// </summary>
        /// <param name="nick"></param>
        public IList<ProductInfo> GetItems(string nick)
        {
            _getContentIndex = 0;
            List<ProductInfo> products = new List<ProductInfo>();
            // An empty nick gives an empty list, not null.
            if (string.IsNullOrEmpty(nick))
            {
                return products;
            }
            // An empty category selects the all-goods listing, and paging starts at page 1.
            GetProducts(nick, products, string.Empty, 1);
            return products;
        }

        /// <summary>
        /// Returns null for an empty nick or an empty response; otherwise it returns a map of
        /// category alias to title, which may be empty.
        /// </summary>
        public Dictionary<string, string> GetUserSelfCatFromHomepageUrl(string nick)
        {
            if (string.IsNullOrEmpty(nick))
            {
                return null;
            }
            string shopUrl = "https://wap.youzan.com/v2/showcase/homepage?kdt_id=" + nick;
            string responseContent = GetResponseContent(shopUrl);
            if (!string.IsNullOrEmpty(responseContent))
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                // The string packs two steps separated by the marker "分隔". The "Match:" step
                // narrows the page to the custom-category div. The "Matchs:" step then collects
                // every feature link on either of two hosts as alias and title. After the split,
                // arr holds the two step strings in that order.
                string pattern = "Match:(?is)<div\\s*class=\"custom-category\"\\s*>(?<content>.*?)</div>分隔Matchs:(?is)<a\\s*href=\"http://wap.(koudaitong|youzan).com/v2/showcase/feature[?]alias=(?<categoryId>[^\"]*?)\"\\s*>(?<title>[^<]*?)</a>";
                string[] arr = pattern.Split(new string[] { "分隔" }, StringSplitOptions.RemoveEmptyEntries);
                Regex reg = null;
                if (arr != null && arr.Length > 0)
                {
                    for (int i = 0; i < arr.Length; i++)
                    {
                        if (arr[i].StartsWith("Match:"))
                        {
                            // Drops the 6-character "Match:" prefix to get the bare pattern.
                            pattern = arr[i].Substring(6);
                            reg = new Regex(pattern);
                            Match tmp = reg.Match(responseContent);
                            // If the narrowing match fails, responseContent stays the whole page,
                            // so the link search then runs over the entire page.
                            if (tmp != null && tmp.Groups["content"].Success)
                            {
                                responseContent = tmp.Groups["content"].Value;
                            }
                        }
                        if (arr[i].StartsWith("Matchs:"))
                        {
                            // Drops the 7-character "Matchs:" prefix. Steps run in array order, so
                            // this search sees the content already narrowed above.
                            pattern = arr[i].Substring(7);
                            reg = new Regex(pattern);
                            MatchCollection mc = reg.Matches(responseContent);
                            if (mc != null && mc.Count > 0)
                            {
                                string categoryId;
                                string categoryTitle;
                                foreach (Match m in mc)
                                {
                                    categoryId = m.Groups["categoryId"].Value;
                                    categoryTitle = string.Empty;
                                    if (!string.IsNullOrEmpty(m.Groups["title"].Value))
                                    {
                                        categoryTitle = m.Groups["title"].Value;
                                    }
                                    // Links with an empty title are skipped. A repeated alias
                                    // keeps the last title seen.
                                    if (!string.IsNullOrEmpty(categoryTitle))
                                    {
                                        dic[categoryId] = categoryTitle;
                                    }
                                }
                            }
                        }
                    }
                }
                return dic;
            }
            return null;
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
            List<string> codeList = new List<string>();
            // Aliases that yield no tag code are left out, so codeList can be shorter than
            // categoryIdList. Each code is crawled from page 1 into the same products list.
            codeList = GetCategoryCode(categoryIdList);
            foreach (var item in codeList)
            {
                GetProducts(nick, products, item, 1);
            }
            return products;
        }

        /// <summary>
        /// 获取有赞分类
        /// </summary>
        /// <param name="categoryIdList">页面分类ID</param>
        /// <returns>有赞分类ID</returns>
        private List<string> GetCategoryCode(List<string> categoryIdList)
        {
            // Fetches each alias's feature page and keeps the tag code from its "more" link.
            // Aliases whose page is empty or has no such link add nothing.
            List<string> codeList = new List<string>();
            if (categoryIdList != null && categoryIdList.Count > 0)
            {
                string shopUrl;
                string responseContent;
                Regex reg;
                Match m;
                string tagCode;
                foreach (string categoryId in categoryIdList)
                {
                    shopUrl = "https://wap.youzan.com/v2/showcase/feature?alias=" + categoryId;
                    responseContent = string.Empty;

                    responseContent = GetResponseContent(shopUrl);
                    if (!string.IsNullOrEmpty(responseContent))
                    {
                        // Captures the path segment after the tag path in the more-wrap link. Only
                        // the first match on each page is used.
                        reg = new Regex(@"(?is)<div\s*class=""more-wrap""\s*>\s*<a\s*href=""https://wap.youzan.com/v2/tag/(?<code>[^""]*?)""[^>]*?>.*?</a>\s*</div>");
                        m = reg.Match(responseContent);
                        if (m != null && m.Groups["code"].Success)
                        {
                            tagCode = m.Groups["code"].Value;
                            codeList.Add(tagCode);
                        }
                    }
                }
            }
            return codeList;
        }

        /// <summary>
        /// totalPages is in fact the page number to fetch: callers pass 1 and each recursion adds
        /// 1. Paging stops on an empty response, a missing components block, a JSON parse failure
        /// or a page with no goods. Each page adds one call frame.
        /// </summary>
        private void GetProducts(string nick, List<ProductInfo> products, string categoryId, int totalPages)
        {
            if (string.IsNullOrEmpty(nick))
            {
                return;
            }
            if (totalPages > 0)
            {
                string shopUrl = "https://wap.youzan.com/v2/showcase/goods/allgoods?kdt_id=" + nick + "&p=" + totalPages + "&t=0";
                if (!string.IsNullOrEmpty(categoryId))
                {
                    // With a category, the tag listing replaces the shop listing, and nick is only
                    // checked for being non-empty. For example, page 2 of tag "abc" requests
                    // tag?alias=abc&page=2.
                    shopUrl = "https://wap.youzan.com/v2/showcase/tag?alias=" + categoryId + "&page=" + totalPages;
                }
                string responseContent = string.Empty;
                responseContent = GetResponseContent(shopUrl);
                if (string.IsNullOrEmpty(responseContent))
                {
                    return;
                }
                // Captures the text between the brackets of the inline script array assigned to
                // _showcase_components, which must be followed by "} else". The brackets are left
                // out, so the content is deserialized as one object rather than an array.
                string pattern = "(?is)var _showcase_components\\s*=\\s*\\[\\s*(?<content>.*?)\\s*\\]\\s*;\\s*}\\s*else";
                Regex reg = new Regex(pattern);
                Match m = reg.Match(responseContent);
                if (m != null && m.Success && !string.IsNullOrEmpty(m.Groups["content"].Value))
                {
                    string json = m.Groups["content"].Value.ToString();
                    QuaveZaSnatchViewEntity yzSnatchViewEntity = null;
                    try
                    {
                        yzSnatchViewEntity = new JsonSerializer().Deserialize<QuaveZaSnatchViewEntity>(new JsonTextReader(new System.IO.StringReader(json)));
                    }
                    catch (Exception)
                    {
                        // On a parse failure the whole page is logged and the entity stays null,
                        // which ends paging for this listing.
                        Log.WriteLog("解析有赞商品失败," + responseContent);
                    }
                    if (yzSnatchViewEntity != null && yzSnatchViewEntity.goods != null && yzSnatchViewEntity.goods.Count > 0)
                    {
                        foreach (ItemProduct item in yzSnatchViewEntity.goods)
                        {
                            ProductInfo pi = new ProductInfo();
                            pi.ItemCode = item.alias;
                            pi.Url = item.url;
                            pi.Name = item.title;
                            pi.ImageUrl = item.image_url;
                            pi.SysId = (int)SysCategory.YouZan;
                            products.Add(pi);
                        }
                        // The next page is requested only after this page returned goods.
                        GetProducts(nick, products, categoryId, totalPages + 1);
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Builds a new client for each call and sends a GET with UTF-8 decoding, the platform root
        /// as referrer and no cookies. A null or empty reply becomes string.Empty, so callers never
        /// get null.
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
            string refUrl = "https://wap.youzan.com";
            responseContent = commApi.Invoke(shopUrl, System.Text.Encoding.GetEncoding("UTF-8"), "GET", false, refUrl, cc);
            if (!string.IsNullOrEmpty(responseContent))
            {
                return responseContent;
            }
            return string.Empty;
        }
    }
}
