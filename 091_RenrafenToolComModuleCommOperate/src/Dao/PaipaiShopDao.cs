/*
 * Lists products from a Paipai seller's shop by downloading the shop's search pages and scraping
 * item links with regular expressions. GetItems pages through the whole shop, or one category at a
 * time, into a shared list via GetProducts, which removes duplicates by item code. GetShopName
 * recovers the seller's QQ number from a shop address. All requests go through GetResponseContent,
 * which returns empty text on failure.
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
    /// 拍拍店铺商品Dao：读取卖家（QQ号）店铺的公开商品列表页面，逐页找出商品链接。
    /// </summary>
    public class PaipaiShopDao : BaseDao, IPaipaiShopDao
    {
        /// <summary>
        /// 店铺商品列表页（店铺网站为设置 AppConfig/Domain/PaipaiShop）：{0} 卖家QQ号，{1} 店铺分类（空为全部），{2} 页码（从1开始）
        /// </summary>
        private const string ShopListUrl = "/{0}/search.html?categoryId={1}&page={2}";

        /// <summary>
        /// 商品链接（商品编码为32位十六进制）与名称
        /// </summary>
        private const string ItemPattern = "(?is)<a[^>]+href=[\"'](?<url>https?://auction\\d*\\.paipai\\.com/(?<code>[0-9A-Fa-f]{32})[^\"']*)[\"'][^>]*>(?<name>.*?)</a>";

        /// <summary>
        /// 商品图片（与商品编码同在一个链接之内）
        /// </summary>
        private const string ImagePattern = "(?is)<img[^>]+src=[\"'](?<img>[^\"']+)[\"']";

        #region 获取商品信息

        public IList<ProductInfo> GetItems(string nick)
        {
            List<ProductInfo> products = new List<ProductInfo>();
            if (string.IsNullOrEmpty(nick))
            {
                return products;
            }
            GetProducts(nick, string.Empty, products);
            return products;
        }

        public IList<ProductInfo> GetItems(string nick, List<long> categoryIdList)
        {
            List<ProductInfo> products = new List<ProductInfo>();
            if (string.IsNullOrEmpty(nick) || categoryIdList == null || categoryIdList.Count == 0)
            {
                return products;
            }
            foreach (long categoryId in categoryIdList)
            {
                // Each category id is converted to text for the categoryId query value; items
                // already found under one category are skipped under the next.
                GetProducts(nick, DataConvert.ToString(categoryId), products);
            }
            return products;
        }

        /// <summary>
        /// 逐页读取，直到某一页没有新的商品
        /// </summary>
        private void GetProducts(string nick, string categoryId, List<ProductInfo> products)
        {
            // Seeded from the shared list, so an item is added only once across all categories.
            Dictionary<string, bool> codes = new Dictionary<string, bool>();
            foreach (ProductInfo product in products)
            {
                codes[product.ItemCode] = true;
            }
            // Stops at the first page that adds no new code, including a repeated last page or a
            // failed request; there is no page cap.
            for (int page = 1; ; page++)
            {
                string content = GetResponseContent(string.Format((AppConfig.GetConfig("AppConfig", "Domain", "PaipaiShop") ?? "http://shop.paipai.com") + ShopListUrl, nick, categoryId, page));
                int added = 0;
                foreach (Match match in Regex.Matches(content, ItemPattern))
                {
                    // Codes are upper-cased so the same item written in either hex case counts
                    // only once.
                    string code = match.Groups["code"].Value.ToUpper();
                    string name = Regex.Replace(match.Groups["name"].Value, "<[^>]+>", string.Empty).Trim();
                    if (codes.ContainsKey(code))
                    {
                        // 图片链接和文字链接指向同一商品：补上名称或图片
                        ProductInfo known = products.Find(p => p.ItemCode == code);
                        // Only an empty name is filled in; the image from the first match is kept.
                        if (known != null && string.IsNullOrEmpty(known.Name))
                        {
                            known.Name = name;
                        }
                        continue;
                    }
                    codes[code] = true;
                    ProductInfo pi = new ProductInfo();
                    pi.ItemCode = code;
                    pi.Url = match.Groups["url"].Value;
                    pi.Name = name;
                    // The image is looked for inside the link's inner HTML, so text links give an
                    // empty ImageUrl.
                    Match img = Regex.Match(match.Groups["name"].Value, ImagePattern);
                    pi.ImageUrl = img.Success ? img.Groups["img"].Value : string.Empty;
                    pi.SysId = (int)SysEnumSnatch.Paipai;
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
        /// 通过店铺地址取得卖家QQ号（地址中或页面中的卖家号）
        /// </summary>
        public string GetShopName(string shopUrl)
        {
            if (string.IsNullOrEmpty(shopUrl))
            {
                return string.Empty;
            }
            // A run of at least five digits after paipai.com/ in the address is taken as the QQ
            // number without any request: shop.paipai.com/12345678 gives 12345678.
            Match match = Regex.Match(shopUrl, "(?i)paipai\\.com/(?<uin>\\d{5,})");
            if (match.Success)
            {
                return match.Groups["uin"].Value;
            }
            string content = GetResponseContent(shopUrl);
            // Otherwise the page is fetched and the first sellerUin or uin assignment with five or
            // more digits is used; the result is empty when none is found.
            match = Regex.Match(content, "(?i)[\"']?(?:sellerUin|uin)[\"']?\\s*[:=]\\s*[\"']?(?<uin>\\d{5,})");
            return match.Success ? match.Groups["uin"].Value : string.Empty;
        }

        #endregion

        private string GetResponseContent(string url)
        {
            try
            {
                var commApi = new Commom.CommonApiClient();
                System.Net.CookieCollection cc = null;
                // The page is requested with GET and decoded as GBK.
                string content = commApi.Invoke(url, System.Text.Encoding.GetEncoding("GBK"), "GET", false, "http://www.paipai.com/", cc);
                return content ?? string.Empty;
            }
            catch (Exception ex)
            {
                // Errors are logged and turned into empty text, which ends any paging loop.
                Log.WriteLog("获取拍拍店铺页面失败:" + url, ex);
                return string.Empty;
            }
        }
    }
}
