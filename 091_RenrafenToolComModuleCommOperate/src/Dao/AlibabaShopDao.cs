/*
 * Collects product and category lists from a 1688 shop by downloading its public offer-list pages
 * and parsing the HTML with regular expressions. The GetItems overloads resolve the shop's home
 * address through GetHomePage and let GetProducts page through one category at a time, all
 * appending to one shared result list. GetShopName turns a shop address into the home address plus
 * the member id found on the page. The category methods read category links from the first list
 * page. Every request goes through GetResponseContent, which turns failures into empty text.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using Renrafen.CommonUtil;

using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IDao;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;

namespace Renrafen.Tool.ComModule.CommOperate.Dao
{
    /// <summary>
    /// 阿里巴巴（1688）店铺商品Dao：读取店铺首页下的公开供应产品列表页面（offerlist），
    /// 从中找出店铺分类与商品。
    /// </summary>
    public class AlibabaShopDao : BaseDao, IAlibabaShopDao
    {
        /// <summary>
        /// 店铺的供应产品列表：{0} 店铺首页，{1} 分类（"_分类号"，空为全部），{2} 页码（从1开始）
        /// </summary>
        private const string OfferListUrl = "{0}/page/offerlist{1}.htm?pageNum={2}";

        /// <summary>
        /// Captures the offer link without its query string, the numeric offer id, and the anchor's
        /// inner HTML, which may be a text name or an image.
        /// </summary>
        private const string OfferPattern = "(?is)<a[^>]+href=[\"'](?<url>https?://detail\\.1688\\.com/offer/(?<id>\\d+)\\.html)[^\"']*[\"'][^>]*>(?<name>.*?)</a>";

        /// <summary>
        /// Both lazy-loaded and plain image source attributes are accepted.
        /// </summary>
        private const string ImagePattern = "(?is)<img[^>]+(?:data-lazy-src|src)=[\"'](?<img>[^\"']+)[\"']";

        /// <summary>
        /// A link to a category list page such as /page/offerlist_123.htm gives the category id and
        /// its text.
        /// </summary>
        private const string CategoryPattern = "(?is)<a[^>]+href=[\"'][^\"']*/page/offerlist_(?<id>\\d+)\\.htm[^\"']*[\"'][^>]*>(?<name>.*?)</a>";

        #region 获取商品信息

        public IList<ProductInfo> GetItems(string nick, string homePageUrl)
        {
            List<ProductInfo> products = new List<ProductInfo>();
            if (string.IsNullOrEmpty(nick))
            {
                return products;
            }
            // An empty category suffix requests the unfiltered list.
            GetProducts(GetHomePage(nick, homePageUrl), string.Empty, products);
            return products;
        }

        public IList<ProductInfo> GetItems(string nick, List<string> categoryIdList, string homePageUrl)
        {
            List<ProductInfo> products = new List<ProductInfo>();
            if (string.IsNullOrEmpty(nick) || categoryIdList == null || categoryIdList.Count == 0)
            {
                return products;
            }
            string homePage = GetHomePage(nick, homePageUrl);
            foreach (string categoryId in categoryIdList)
            {
                // An empty or "0" id means all products; any other id becomes the "_id" suffix, so
                // 123 gives offerlist_123.htm. Products already collected under one category are
                // not added again under the next.
                GetProducts(homePage, string.IsNullOrEmpty(categoryId) || categoryId == "0" ? string.Empty : "_" + categoryId, products);
            }
            return products;
        }

        /// <summary>
        /// 逐页读取，直到某一页没有新的商品
        /// </summary>
        private void GetProducts(string homePage, string category, List<ProductInfo> products)
        {
            // Seeded from the shared list so that de-duplication spans every category read into
            // it.
            Dictionary<string, bool> ids = new Dictionary<string, bool>();
            foreach (ProductInfo product in products)
            {
                ids[product.ItemCode] = true;
            }
            // There is no upper page limit: paging stops only on a page that adds nothing new,
            // which includes a page repeating earlier offers or a failed request returning empty
            // text.
            for (int page = 1; ; page++)
            {
                string content = GetResponseContent(string.Format(OfferListUrl, homePage, category, page));
                int added = 0;
                foreach (Match match in Regex.Matches(content, OfferPattern))
                {
                    string id = match.Groups["id"].Value;
                    // Tags are stripped, so an image-only link yields an empty name.
                    string name = Regex.Replace(match.Groups["name"].Value, "<[^>]+>", string.Empty).Trim();
                    if (ids.ContainsKey(id))
                    {
                        // The same offer often appears as both an image link and a text link; a
                        // later match only fills a name that is still empty.
                        ProductInfo known = products.Find(p => p.ItemCode == id);
                        if (known != null && string.IsNullOrEmpty(known.Name))
                        {
                            known.Name = name;
                        }
                        continue;
                    }
                    ids[id] = true;
                    ProductInfo pi = new ProductInfo();
                    pi.ItemCode = id;
                    pi.Url = match.Groups["url"].Value;
                    pi.Name = name;
                    Match img = Regex.Match(match.Groups["name"].Value, ImagePattern);
                    // The image is searched for in the anchor's inner HTML, so text-only links
                    // give an empty ImageUrl.
                    pi.ImageUrl = img.Success ? img.Groups["img"].Value : string.Empty;
                    pi.SysId = (int)SysEnumSnatch.Alibaba;
                    products.Add(pi);
                    added++;
                }
                if (added == 0)
                {
                    break;
                }
            }
        }

        #endregion

        #region 获取店铺信息

        /// <summary>
        /// 通过店铺地址取得卖家帐号（memberId）；homePageUrl 为店铺首页（地址的协议与主机）
        /// </summary>
        public string GetShopName(string shopUrl, out string homePageUrl)
        {
            homePageUrl = string.Empty;
            if (string.IsNullOrEmpty(shopUrl))
            {
                return string.Empty;
            }
            Uri uri;
            if (!Uri.TryCreate(shopUrl.Contains("://") ? shopUrl : "http://" + shopUrl, UriKind.Absolute, out uri))
            {
                return string.Empty;
            }
            homePageUrl = uri.Scheme + "://" + uri.Host;
            string content = GetResponseContent(homePageUrl);
            // Accepts memberId or member_id, quoted or not, followed by : or = and a quoted value.
            Match match = Regex.Match(content, "(?i)[\"']?(?:memberId|member_id)[\"']?\\s*[:=]\\s*[\"'](?<id>[^\"']+)[\"']");
            return match.Success ? match.Groups["id"].Value : string.Empty;
        }

        public Dictionary<long, string> GetUserSelfCat(string nick)
        {
            // No home page is given, so the address is built from the account name.
            return GetUserSelfCatFromHomepageUrl(nick, string.Empty);
        }

        /// <summary>
        /// 店铺自定义分类：分类号与名称（页面上没有分类时为空集合）
        /// </summary>
        public Dictionary<long, string> GetUserSelfCatFromHomepageUrl(string nick, string homePageUrl)
        {
            Dictionary<long, string> dic = new Dictionary<long, string>();
            if (string.IsNullOrEmpty(nick))
            {
                return dic;
            }
            // Only the first unfiltered list page is read for categories.
            string content = GetResponseContent(string.Format(OfferListUrl, GetHomePage(nick, homePageUrl), string.Empty, 1));
            foreach (Match match in Regex.Matches(content, CategoryPattern))
            {
                long id = DataConvert.ToLong(match.Groups["id"].Value);
                string name = Regex.Replace(match.Groups["name"].Value, "<[^>]+>", string.Empty).Trim();
                // Ids not above zero are skipped, and the first name seen for an id is kept.
                if (id > 0 && !dic.ContainsKey(id))
                {
                    dic[id] = name;
                }
            }
            return dic;
        }

        #endregion

        /// <summary>
        /// 没有给出店铺首页时，用卖家帐号的二级域名（设置 AppConfig/Domain/AlibabaShop，{0} 为卖家帐号）
        /// </summary>
        private static string GetHomePage(string nick, string homePageUrl)
        {
            if (!string.IsNullOrEmpty(homePageUrl))
            {
                // Trailing slashes are trimmed because OfferListUrl adds its own slash before
                // page.
                return homePageUrl.TrimEnd('/');
            }
            return string.Format(AppConfig.GetConfig("AppConfig", "Domain", "AlibabaShop") ?? "https://{0}.1688.com", nick);
        }

        private string GetResponseContent(string url)
        {
            try
            {
                var commApi = new Commom.CommonApiClient();
                System.Net.CookieCollection cc = null;
                // The page is requested with GET and decoded as GBK.
                string content = commApi.Invoke(url, System.Text.Encoding.GetEncoding("GBK"), "GET", false, "https://www.1688.com/", cc);
                return content ?? string.Empty;
            }
            catch (Exception ex)
            {
                // Failures are logged and returned as empty text, which callers read as a page
                // with no matches.
                Log.WriteLog("获取阿里巴巴店铺页面失败:" + url, ex);
                return string.Empty;
            }
        }
    }
}
