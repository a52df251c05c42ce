/*
 * Fetches a seller's listed items from a public item-list search endpoint and maps them into
 * ProductInfo records. The list overload walks pages of 96 items by calling the parameterised
 * overload. That overload builds the form fields (nick, optional keywords, price filter and
 * offset), posts them, and parses the JSON reply's status, itemList and page sections into a
 * TaobaoItemSearch. The result's page counters tell the list overload when to stop. The remaining
 * classes are plain shapes for the parts of the JSON reply.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using Top.Api;
using Newtonsoft.Json;
using Top.Api.Util;
using System.Threading;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;

namespace Renrafen.Tool.ComModule.CommOperate.Common
{
    public static class TaobaoItemUtil
    {
        /// <summary>
        /// Appends every item found for the seller to products without clearing it first, so
        /// entries already in the list stay. Paging stops when a call returns no item list or when
        /// CurrentPage reaches TotalPage; for example, with TotalPage 3 it stops after page 3.
        /// </summary>
        public static void SearchItems(string nick, List<ProductInfo> products)
        {
            TaobaoItemSearch search = new TaobaoItemSearch();
            int pageNo = 1;
            do
            {
                // Empty keywords and zero prices mean no keyword or price filter is sent, so the
                // whole listing is fetched.
                search = TaobaoItemUtil.SearchItems(nick, string.Empty, string.Empty, 0, 0, pageNo, 96);
                if (search != null && search.ItemList != null)
                {
                    foreach (var ti in search.ItemList)
                    {
                        ProductInfo item = new ProductInfo();
                        item.ItemCode = ti.ItemId;
                        item.Name = ti.Title;
                        item.SysId = 1;
                        item.Url = ti.Href;
                        item.ImageUrl = ti.Image;
                        products.Add(item);
                    }
                    // pageNo only advances after a page came back; otherwise the loop condition
                    // ends the walk.
                    pageNo++;
                }
            }
            while (search != null && search.ItemList != null && search.TotalPage > search.CurrentPage);
        }

        /// <summary>
        /// The returned object is never null. On an empty nick, an empty reply or a caught
        /// exception it holds whatever was filled so far, starting from an empty ItemList and zero
        /// page counters.
        /// </summary>
        public static TaobaoItemSearch SearchItems(string nick, string q, string ex_q, decimal priceFrom, decimal priceTo, int pageNo, int pageSize)
        {
            TaobaoItemSearch search = new TaobaoItemSearch();
            search.ItemList = new List<TaobaoItem>();
            if (string.IsNullOrEmpty(nick))
            {
                // TotalPage and CurrentPage stay 0 here, so a paging caller stops after this pass.
                return search;
            }

            TopDictionary p = new TopDictionary();
            string url = "http://list.taobao.com/itemlist/default.htm?cat=0&viewIndex=1&as=0&commend=all&atype=b&style=list&same_info=1&isnew=2&tid=0&_input_charset=utf-8&json=on";
            p.Add("nick", nick);

            if (!string.IsNullOrEmpty(q))
            {
                p.Add("q", q);
            }
            if (!string.IsNullOrEmpty(ex_q))
            {
                p.Add("ex_q", ex_q);
            }
            // A bound of zero or less counts as unset, and a single set bound is paired with 0 or
            // 100000000. For example, priceFrom 10 with priceTo 0 gives
            // reserve_price[10.00,100000000].
            string filter = string.Empty;
            if (priceFrom > 0 && priceTo > 0)
            {
                filter = "[" + priceFrom.ToString("F2") + "," + priceTo.ToString("F2") + "]";
            }
            else if (priceFrom > 0)
            {
                filter = "[" + priceFrom.ToString("F2") + ",100000000]";
            }
            else if (priceTo > 0)
            {
                filter = "[0," + priceTo.ToString("F2") + "]";
            }
            if (!string.IsNullOrEmpty(filter))
            {
                p.Add("filter", "reserve_price" + filter);
            }

            // Page numbers below 1 are treated as the first page.
            if (pageNo <= 0)
            {
                pageNo = 1;
            }
            // s is the item offset: page 3 with size 96 gives 192, while page 1 gives 0 and the
            // field is left out.
            int s = pageSize * (pageNo - 1);
            if (s > 0)
            {
                p.Add("s",  pageSize * (pageNo - 1));
            }
            try
            {
                WebUtils webUtils = new WebUtils();
                int index = 0;
                // Up to three posts are made. Each non-200 status waits one second and tries
                // again, a 200 sets index past the bound to end the loop, and an empty reply
                // returns at once.
                while (index < 3)
                {
                    string result = webUtils.DoPost(url, p);
                    if (string.IsNullOrEmpty(result))
                    {
                        return search;
                    }
                    JObject joResult = JObject.Parse(result);
                    if (joResult != null)
                    {
                        JToken jsonToken = joResult["status"];
                        SearchStatus status = JsonConvert.DeserializeObject<SearchStatus>(jsonToken.ToString());
                        if (status != null)
                        {
                            // Code and Url are copied before the 200 check, so a failed last
                            // attempt still leaves its status on the result.
                            search.Code = status.Code;
                            search.Url = status.Url;
                        }
                        if (status.Code == "200")
                        {
                            index = Int32.MaxValue;
                            jsonToken = joResult["itemList"];
                            // On success, the empty list created at the start is replaced with the
                            // parsed items.
                            search.ItemList = JsonConvert.DeserializeObject<List<TaobaoItem>>(jsonToken.ToString());
                            jsonToken = joResult["page"];
                            SearchPage page = JsonConvert.DeserializeObject<SearchPage>(jsonToken.ToString());
                            if (page != null)
                            {
                                search.PageSize = page.PageSize;
                                search.TotalPage = page.TotalPage;
                                search.CurrentPage = page.CurrentPage;
                            }
                        }
                        else
                        {
                            index++;
                            Thread.Sleep(1000);
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                // Any exception from posting or parsing ends the search here, and the partly
                // filled result is still returned.
                Log.WriteLog("搜索用户商品失败    nick:" + nick + exp);
            }
            return search;
        }
    }

    /// <summary>
    /// Result of one search call: the last status seen, the page counters and the parsed items.
    /// </summary>
    public class TaobaoItemSearch
    {
        public string Code { get; set; }
        public string Url { get; set; }
        public int TotalPage { get; set; }
        public int CurrentPage { get; set; }
        public int PageSize { get; set; }
        public List<TaobaoItem> ItemList { get; set; }
    }

    /// <summary>
    /// Shape of one entry in the reply's itemList, with every value kept as a string.
    /// </summary>
    public class TaobaoItem
    {
        public string Image { get; set; }
        public string Tip { get; set; }
        public string Title { get; set; }
        public string Price { get; set; }
        public string CurrentPrice { get; set; }
        public string VipPrice { get; set; }
        public string UnitPrice { get; set; }
        public string Unit { get; set; }
        public string IsVirtual { get; set; }
        public string Fhip { get; set; }
        public string TradeNum { get; set; }
        public string Nick { get; set; }
        public string SellerId { get; set; }
        public string Guarantee { get; set; }
        public string ItemId { get; set; }
        public string IsLimitPromotion { get; set; }
        public string Loc { get; set; }
        public string StoreLink { get; set; }
        public string Href { get; set; }
        public string Commend { get; set; }
        public string CommendHref { get; set; }
        public string Multipic { get; set; }
        public string Spm { get; set; }
        public string SellerSpm { get; set; }
        public string Source { get; set; }
    }

    /// <summary>
    /// Shape of the reply's page section, copied field by field into TaobaoItemSearch.
    /// </summary>
    public class SearchPage {
        public int TotalPage { get; set; }
        public int CurrentPage { get; set; }
        public int PageSize { get; set; }
    }

    /// <summary>
    /// Shape of the reply's status section; a Code of "200" is the only value treated as success.
    /// </summary>
    public class SearchStatus {
        public string Code { get; set; }
        public string Url { get; set; }
    }
}
