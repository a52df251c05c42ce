/*
 * Fetches a seller's on-sale items from the Taobao open platform (TOP) by seller nick and turns
 * them into ProductInfo. GetTotalPage first looks up the shop, then requests a single item only to
 * read the total count. GetItems walks pages 1 to totalPage through GetPageItems, optionally keeps
 * only items whose seller_cids hit a shop category, and raises ShopCopyProgressChanged after each
 * page. All requests share one lazily created client, and a call-limit error raises
 * ShopCopySuspend. GetShopName downloads a shop page and extracts the nick with regular
 * expressions.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

using Renrafen.CommonUtil;

using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IDao;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;
using Top.Api;
using TopItem = Top.Api.Domain.Item;
using Top.Api.Request;
using Top.Api.Response;

namespace Renrafen.Tool.ComModule.CommOperate.Dao
{
    /// <summary>
    /// 淘宝/天猫店铺商品Dao：通过淘宝开放平台（TOP）按卖家昵称取得店铺、店铺分类和在售商品。
    /// 商品按页读取（每页 PageSize 条），店铺分类的筛选按商品的 seller_cids 进行。
    /// </summary>
    public class TaobaoShopDao : BaseDao, ITaobaoShopDao
    {
        #region Private Field

        /// <summary>
        /// TOP 服务地址（本机的 TOP 存储代替时不会访问）
        /// </summary>
        private const string TopServerUrl = "http://gw.api.taobao.com/router/rest";
        private const string AppKey = "12000000";
        private const string AppSecret = "renrafen";

        /// <summary>
        /// 每页商品数
        /// </summary>
        private const int PageSize = 40;

        /// <summary>
        /// 读取商品列表时要的字段
        /// </summary>
        private const string ItemFields = "num_iid,title,pic_url,seller_cids";

        /// <summary>
        /// TOP "App Call Limited"：调用次数超限，需要等待
        /// </summary>
        private const string ErrCallLimited = "7";

        /// <summary>
        /// One TOP client per instance, created by Client on first use and reused for every later
        /// request.
        /// </summary>
        private ITopClient _client;

        #endregion

        #region Event

        /// <summary>
        /// GetItems raises this once per page with the total page count, the current page and a
        /// status text.
        /// </summary>
        public event ShopCopyProgressChangedEventHandler ShopCopyProgressChanged;

        /// <summary>
        /// ExecuteItemsGet raises this with the value 1 when TOP answers with the call-limit error
        /// code.
        /// </summary>
        public event Action<int> ShopCopySuspend;

        #endregion

        private ITopClient Client
        {
            get
            {
                if (_client == null)
                {
                    _client = new DefaultTopClient(TopServerUrl, AppKey, AppSecret);
                }
                return _client;
            }
        }

        #region 获取商品信息

        /// <summary>
        /// 取得卖家的所有在售商品
        /// </summary>
        public IList<ProductInfo> GetItems(string nick, bool isTmall)
        {
            // Passing null categories turns filtering off, so every on-sale item is returned.
            return GetItems(nick, isTmall, null);
        }

        /// <summary>
        /// 取得卖家属于所给店铺分类的在售商品；分类列表为空时取得所有在售商品
        /// </summary>
        public IList<ProductInfo> GetItems(string nick, bool isTmall, List<long> categoryIdList)
        {
            List<ProductInfo> products = new List<ProductInfo>();
            if (string.IsNullOrEmpty(nick))
            {
                return products;
            }
            string shopId;
            // The page count also performs the shop lookup. If the shop is not found or the count
            // request fails, totalPage is 0, the loop never runs and the result is an empty list.
            int totalPage = GetTotalPage(nick, isTmall, 0, out shopId);
            // Pages are 1-based. For example, 85 items with PageSize 40 give pages 1, 2 and 3.
            for (int pageNum = 1; pageNum <= totalPage; pageNum++)
            {
                List<TopItem> items = GetPageItems(nick, pageNum);
                // A failed page stops the walk, but items from earlier pages are still returned,
                // so the list can be partial.
                if (items == null)
                {
                    break;
                }
                foreach (TopItem item in items)
                {
                    // Filtering happens after download: every page is fetched even when few items
                    // match, and progress counts pages, not kept items.
                    if (categoryIdList == null || categoryIdList.Count == 0 || InCategories(item, categoryIdList))
                    {
                        products.Add(ToProductInfo(item, isTmall));
                    }
                }
                // Progress is raised after the page has been processed, so pageNum equals
                // totalPage only once the last page is done.
                if (ShopCopyProgressChanged != null)
                {
                    ShopCopyProgressChanged(totalPage, pageNum, string.Format("正在获取店铺“{0}”的商品，第{1}/{2}页", nick, pageNum, totalPage));
                }
            }
            return products;
        }

        /// <summary>
        /// 取得卖家在售商品的第 pageNum 页（从1开始）
        /// </summary>
        public IList<ProductInfo> GetItemsNew(string nick, bool isTmall, int pageNum, string shopId)
        {
            // A categoryId of 0 means no category filter.
            return GetItemsNew(nick, isTmall, 0, pageNum, shopId);
        }

        /// <summary>
        /// 取得卖家在售商品的第 pageNum 页中属于店铺分类 categoryId 的商品；categoryId 为0时不筛选
        /// </summary>
        public IList<ProductInfo> GetItemsNew(string nick, bool isTmall, long categoryId, int pageNum, string shopId)
        {
            List<ProductInfo> products = new List<ProductInfo>();
            if (string.IsNullOrEmpty(nick))
            {
                return products;
            }
            // GetPageItems reads a pageNum of 0 or less as page 1. A failed request yields an
            // empty list here, while GetItems stops its walk instead.
            List<TopItem> items = GetPageItems(nick, pageNum);
            if (items != null)
            {
                List<long> categoryIdList = new List<long>();
                // Only a positive categoryId adds a filter; 0 or a negative value keeps every item
                // on the page.
                if (categoryId > 0)
                {
                    categoryIdList.Add(categoryId);
                }
                foreach (TopItem item in items)
                {
                    if (categoryIdList.Count == 0 || InCategories(item, categoryIdList))
                    {
                        products.Add(ToProductInfo(item, isTmall));
                    }
                }
            }
            return products;
        }

        /// <summary>
        /// 取得店铺在售商品的页数；shopId 为店铺编号（取不到店铺时为空，页数为0）
        /// </summary>
        public int GetTotalPage(string shopNick, bool isTmall, long categoryId, out string shopId)
        {
            // shopId is set before any early return, so the out value is always defined.
            shopId = string.Empty;
            if (string.IsNullOrEmpty(shopNick))
            {
                return 0;
            }
            ShopGetRequest shopRequest = new ShopGetRequest();
            shopRequest.Fields = "sid,title";
            shopRequest.Nick = shopNick;
            // The shop must be found first; the item count is read only for an existing shop.
            ShopGetResponse shopResponse = Client.Execute(shopRequest);
            if (shopResponse.IsError || shopResponse.Shop == null)
            {
                Log.WriteLog("获取淘宝店铺失败 nick:" + shopNick + " " + shopResponse.ErrMsg + " " + shopResponse.SubErrMsg);
                return 0;
            }
            shopId = DataConvert.ToString(shopResponse.Shop.Sid);

            // This request asks for page 1 with a page size of 1. Only TotalResults is needed, so
            // one item keeps the reply small.
            ItemsGetResponse response = ExecuteItemsGet(shopNick, 1, 1);
            if (response == null)
            {
                return 0;
            }
            // Ceiling division, (TotalResults + 39) / 40: 0 items give 0 pages, 40 give 1, and 41
            // give 2. The long result is cast to int.
            return (int)((response.TotalResults + PageSize - 1) / PageSize);
        }

        #endregion

        #region 获取店铺信息

        /// <summary>
        /// 通过店铺地址取得卖家昵称：读取店铺页面，从中找出卖家昵称
        /// </summary>
        public string GetShopName(string shopUrl)
        {
            if (string.IsNullOrEmpty(shopUrl))
            {
                return string.Empty;
            }
            string responseContent = string.Empty;
            // Any download failure is logged and turned into an empty nick instead of an
            // exception.
            try
            {
                using (WebClient client = new WebClient())
                {
                    // The downloaded page text is decoded as UTF-8.
                    client.Encoding = Encoding.UTF8;
                    responseContent = client.DownloadString(shopUrl);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取淘宝店铺页面失败:" + shopUrl, ex);
                return string.Empty;
            }
            return GetUserNickFromResponseResult(responseContent);
        }

        /// <summary>
        /// 从店铺页面（或接口应答）的内容中找出卖家昵称，找不到时为空
        /// </summary>
        public string GetUserNickFromResponseResult(string responseContent)
        {
            if (string.IsNullOrEmpty(responseContent))
            {
                return string.Empty;
            }
            // Patterns are tried in order. The first matches a key/value pair such as
            // "sellerNick":"abc" or nick='abc' in script or JSON. The second matches a nick or
            // sellerNick query parameter in a link, ending at &, a quote or whitespace.
            string[] patterns = new string[]
            {
                "(?is)[\"']?(?:sellerNick|seller_nick|nick)[\"']?\\s*[:=]\\s*[\"'](?<nick>[^\"']+)[\"']",
                "(?is)[?&](?:sellerNick|nick)=(?<nick>[^&\"'\\s]+)"
            };
            foreach (string pattern in patterns)
            {
                Match match = Regex.Match(responseContent, pattern);
                // The first pattern that yields a non-empty nick wins, and later patterns are not
                // tried.
                if (match.Success && !string.IsNullOrEmpty(match.Groups["nick"].Value))
                {
                    // The capture is URL-decoded and then trimmed, so a nick taken from a link
                    // such as "a%20b" becomes "a b".
                    return HttpUtility.UrlDecode(match.Groups["nick"].Value).Trim();
                }
            }
            return string.Empty;
        }

        #endregion

        #region 私有方法

        /// <summary>
        /// 一页在售商品；出错时为 null
        /// </summary>
        private List<TopItem> GetPageItems(string nick, int pageNum)
        {
            // Page numbers of 0 or less are read as page 1.
            ItemsGetResponse response = ExecuteItemsGet(nick, pageNum <= 0 ? 1 : pageNum, PageSize);
            if (response == null)
            {
                return null;
            }
            // Null means the request failed, while an empty list means success with no items.
            // GetItems stops on null but only adds nothing on an empty list.
            return response.Items ?? new List<TopItem>();
        }

        private ItemsGetResponse ExecuteItemsGet(string nick, long pageNo, long pageSize)
        {
            ItemsGetRequest request = new ItemsGetRequest();
            request.Fields = ItemFields;
            request.Nicks = nick;
            request.PageNo = pageNo;
            request.PageSize = pageSize;
            ItemsGetResponse response = Client.Execute(request);
            // Every TOP error is logged with its codes and returns null. Only ShopCopySuspend
            // tells a call limit apart from other errors.
            if (response.IsError)
            {
                Log.WriteLog("获取淘宝店铺商品失败 nick:" + nick + " " + response.ErrCode + " " + response.ErrMsg + " " + response.SubErrMsg);
                // 调用次数超限：告诉调用方暂停
                if (response.ErrCode == ErrCallLimited && ShopCopySuspend != null)
                {
                    // Raised only when the code equals ErrCallLimited and a handler is attached;
                    // the request is not retried here.
                    ShopCopySuspend(1);
                }
                return null;
            }
            return response;
        }

        private static bool InCategories(TopItem item, List<long> categoryIdList)
        {
            // An item with no seller categories never matches a filter.
            if (string.IsNullOrEmpty(item.SellerCids))
            {
                return false;
            }
            // seller_cids is a comma-separated id list with empty pieces dropped. For example,
            // ",12,34," gives 12 and 34, and the item matches if either id is in categoryIdList.
            foreach (string cid in item.SellerCids.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (categoryIdList.Contains(DataConvert.ToLong(cid)))
                {
                    return true;
                }
            }
            return false;
        }

        private static ProductInfo ToProductInfo(TopItem item, bool isTmall)
        {
            ProductInfo pi = new ProductInfo();
            pi.ItemCode = DataConvert.ToString(item.NumIid);
            pi.Name = item.Title;
            pi.ImageUrl = item.PicUrl;
            // The item page address depends on isTmall, with the numeric item id appended.
            pi.Url = (isTmall ? "https://detail.tmall.com/item.htm?id=" : "https://item.taobao.com/item.htm?id=") + item.NumIid;
            // SysId is always Taobao, for Tmall items too.
            pi.SysId = (int)SysEnumSnatch.Taobao;
            return pi;
        }

        #endregion
    }
}
