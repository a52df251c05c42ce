/*
 * Gathers the distinct outer IDs and titles of a shop's items from both the on-sale and the
 * in-stock item lists. CollectItemKeys first asks GetAllPageNos for a page count per list kind,
 * which it gets from a one-item request that reports TotalResults. It then walks every page of
 * each kind at 200 items per page. Each page goes through GetShopOnSaleProducts or
 * GetShopOffSaleProducts, which call the shop's client and log error replies. getOuterIDAndTitle
 * adds trimmed values to two dictionaries whose key and value are the same string, and failed or
 * empty pages are skipped.
 */
using System;
using System.Collections.Generic;
using Top.Api.Request;
using Renrafen.CommonUtil;
using Top.Api.Response;
using Top.Api.Domain;
using Renrafen.ToolBox.DbEntity;

namespace ItemSync
{
    internal class ItemCatalogSync
    {
        /// <summary>
        /// Item枚举类型
        /// </summary>
        private enum ItemListKind
        {
            /// <summary>
            /// None is never put in the list from getItemEnumList, and both loops still skip it, so
            /// only OnSale and InStock ever reach the API.
            /// </summary>
            None = 0,
            /// <summary>
            /// 出售中
            /// </summary>
            OnSale = 1,
            /// <summary>
            /// 仓库中
            /// </summary>
            InStock = 2,
        };

        /// <summary>
        /// 获取店铺中商品的OuterID和Title
        /// </summary>
        /// <param name="shop"></param>
        /// <param name="OuterIDs"></param>
        /// <param name="Titles"></param>
        public void CollectItemKeys(Sys_shop shop, out Dictionary<string, string> OuterIDs, out Dictionary<string, string> Titles)
        {
            // The out dictionaries are created before the null check, so a null shop still yields
            // two empty, non-null dictionaries.
            OuterIDs = new Dictionary<string, string>();
            Titles = new Dictionary<string, string>();
            if (shop == null)
            {
                return;
            }
            // The same page size feeds both the page count and every page request; if the two
            // differed, pages would be missed or fetched past the end. Page counts are gathered
            // first, from one small request per list kind.
            int pageSize = 200;
            Dictionary<ItemListKind, int> dicItemIds = GetAllPageNos(shop,pageSize);

            foreach (var i in getItemEnumList())
            {
                if (i == ItemListKind.None)
                {
                    continue;
                }
                // A kind is missing from the page counts when its count request returned null or
                // reported zero TotalResults, so that list is not walked at all.
                if (!dicItemIds.ContainsKey(i))
                {
                    continue;
                }
                if (i == ItemListKind.OnSale)
                {
                    for (var page = 1; page <= dicItemIds[i]; page++)
                    {
                        var reqOnSale = new ItemsOnsaleGetRequest();
                        reqOnSale.Fields = "num_iid,outer_id,num,price,title";
                        reqOnSale.PageNo = page;
                        reqOnSale.PageSize = pageSize;
                        var respOnSale = GetShopOnSaleProducts(reqOnSale, shop);
                        // An empty or failed page is skipped and the loop moves on to the next
                        // page instead of stopping.
                        if (respOnSale == null || respOnSale.Items == null || respOnSale.Items.Count == 0)
                        {
                            continue;
                        }
                        getOuterIDAndTitle(respOnSale.Items, ref OuterIDs, ref Titles);
                    }
                }
                if (i == ItemListKind.InStock)
                {
                    for (var page = 1; page <= dicItemIds[i]; page++)
                    {
                        var reqInStock = new Top.Api.Request.ItemsInventoryGetRequest();
                        reqInStock.Fields = "num_iid,outer_id,num,price,title";
                        reqInStock.PageNo = page;
                        reqInStock.PageSize = pageSize;
                        var respInStock = GetShopOffSaleProducts(reqInStock, shop);
                        if (respInStock == null || respInStock.Items == null || respInStock.Items.Count == 0)
                        {
                            continue;
                        }
                        getOuterIDAndTitle(respInStock.Items, ref OuterIDs, ref Titles);
                    }
                }
                
            }

        }

        /// <summary>
        /// 获取要查询的商品列表类型
        /// </summary>
        /// <returns></returns>
        private List<ItemListKind> getItemEnumList()
        {
            // The order here sets the order of API calls: on-sale items first, then in-stock
            // items.
            List<ItemListKind> lst = new List<ItemListKind>();
            lst.Add(ItemListKind.OnSale);
            lst.Add(ItemListKind.InStock);
            return lst;
        }

        /// <summary>
        /// 获取宝贝列表翻页
        /// </summary>
        /// <param name="shop"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        private Dictionary<ItemListKind, int> GetAllPageNos(Sys_shop shop,int pageSize)
        {
            Dictionary<ItemListKind, int> dicItemIds = new Dictionary<ItemListKind, int>();
            var Enums = getItemEnumList();
            foreach (var eItemEnum in Enums)
            {
                if (eItemEnum == ItemListKind.None)
                {
                    continue;
                }
                if (eItemEnum == ItemListKind.OnSale)
                {
                    var reqOnSale = new ItemsOnsaleGetRequest();
                    reqOnSale.Fields = "num_iid,outer_id,num,price,title";
                    // Only TotalResults is read from this reply, so one item on page one is enough
                    // to learn the total.
                    reqOnSale.PageNo = 1;
                    reqOnSale.PageSize = 1;
                    var respOnSale = GetShopOnSaleProducts(reqOnSale, shop);

                    if (respOnSale == null)
                    {
                        continue;
                    }

                    if (!dicItemIds.ContainsKey(eItemEnum) && respOnSale.TotalResults > 0)
                    {
                        // Example: 450 items with pageSize 200 gives 450 / 200.0 = 2.25, rounded
                        // up to 3 pages; multiplying by 1.0 keeps the division from being integer
                        // division, which would drop the remainder.
                        dicItemIds[eItemEnum] = DataConvert.ToInt(Math.Ceiling(respOnSale.TotalResults / (pageSize * 1.0)));
                    }

                }
                else
                {
                    // Any kind other than None and OnSale lands here, which in the current list is
                    // InStock.
                    var reqInStock = new Top.Api.Request.ItemsInventoryGetRequest();
                    reqInStock.Fields = "num_iid,outer_id,num,price,title";
                    reqInStock.PageNo = 1;
                    reqInStock.PageSize = 1;
                    var respInStock = GetShopOffSaleProducts(reqInStock, shop);

                    if (respInStock == null)
                    {
                        continue;
                    }

                    if (!dicItemIds.ContainsKey(eItemEnum) && respInStock.TotalResults > 0)
                    {
                        dicItemIds[eItemEnum] = DataConvert.ToInt(Math.Ceiling(respInStock.TotalResults / (pageSize * 1.0)));
                    }
                }

            }
            return dicItemIds;
        }

        /// <summary>
        /// 遍历所有的ShopItem
        /// </summary>
        /// <param name="lstItemList"></param>
        /// <param name="OuterIDs"></param>
        /// <param name="Titles"></param>
        private void getOuterIDAndTitle(List<Item> lstItemList, ref Dictionary<string, string> OuterIDs, ref Dictionary<string, string> Titles)
        {
            // Both trimmed values are written back onto each Item, so the response objects passed
            // in are changed as well.
            foreach (var item in lstItemList)
            {
                if (!string.IsNullOrEmpty(item.OuterId))
                {
                    // The lookup uses the value before trimming, while the key stored is the
                    // trimmed one; because the indexer assigns instead of adding, a trimmed value
                    // that is already present is overwritten with the same string instead of
                    // throwing.
                    if (!OuterIDs.ContainsKey(item.OuterId))
                    {
                        item.OuterId = item.OuterId.Trim();
                        OuterIDs[item.OuterId] = item.OuterId;
                    }
                }
                if (!string.IsNullOrEmpty(item.Title))
                {
                    if (!Titles.ContainsKey(item.Title))
                    {
                        item.Title = item.Title.Trim();
                        Titles[item.Title] = item.Title;
                    }
                }
            }
        }

        /// <summary>
        /// 得到出售中的所有产品
        /// </summary>
        /// <returns></returns>
        private ItemsOnsaleGetResponse GetShopOnSaleProducts(ItemsOnsaleGetRequest req, Sys_shop shop)
        {
            // A client is fetched from the factory by shop Id on every call. An error reply is
            // logged with its ErrMsg and still returned to the caller, which checks only for a
            // null reply or null or empty Items.
            ShopApi.ShopClient service = ShopClients.ClientFactory.GetClient(shop.Id,false);
            var resp = service.ExecuteRequest<ItemsOnsaleGetResponse>(req);
            if (resp.IsError)
            {
                Log.WriteLog("AAA：" + resp.ErrMsg);
            }

            return resp;
        }

        /// <summary>
        /// 得到仓库中的所有宝贝
        /// </summary>
        /// <param name="req"></param>
        /// <param name="shop"></param>
        /// <returns></returns>
        private ItemsInventoryGetResponse GetShopOffSaleProducts(ItemsInventoryGetRequest req, Sys_shop shop)
        {
            // Same flow as the on-sale fetch, but against the inventory list.
            ShopApi.ShopClient service = ShopClients.ClientFactory.GetClient(shop.Id,false);
            var resp = service.ExecuteRequest<ItemsInventoryGetResponse>(req);
            if (resp.IsError)
            {
                Log.WriteLog("yyyy" + resp.ErrMsg);
            }

            return resp;
        }

    }
}
