/*
 * Collects the distinct local codes and names of a Paipai seller's items, limited to the on-shelf
 * and in-stock states. CollectItemCodes first asks GetItemCount how many pages each state has,
 * then requests every page of each state at 40 items per page. Each request goes through
 * SearchSellerItemList, which may call the service a second time. AddItems merges each page's
 * items into the two output dictionaries, whose keys and values are the same trimmed text.
 */
using System;
using System.Collections.Generic;
using Open.Paipai.Request;
using Open.Paipai.Response;
using PaiPaiTokens;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;

namespace PaipaiItemSync
{
    internal class ItemCatalogReader
    {
        public enum ItemStateFilter
        {
            Delete = 0,
            ItemShelves = 1,
            ItemStock = 2,
            ItemSoldOut = 3,
            ItemTimedSale = 4,
            ItemViolation = 5,
            ItemPreDelete = 6,
            ItemAuditing = 7,
            ItemOther = 8
        }

        /// <summary>
        /// Translates a filter member into the item state number the search request sends. These
        /// numbers differ from the enum's own values: for example, ItemSoldOut maps to 6 and
        /// ItemPreDelete maps to 3.
        /// </summary>
        private int? GetApiItemState(ItemStateFilter state)
        {
            switch (state)
            {
                case ItemStateFilter.Delete:
                    return 0;
                case ItemStateFilter.ItemShelves:
                    return 1;
                case ItemStateFilter.ItemStock:
                    return 2;
                case ItemStateFilter.ItemPreDelete:
                    return 3;
                case ItemStateFilter.ItemAuditing:
                    return 5;
                case ItemStateFilter.ItemSoldOut:
                    return 6;
                case ItemStateFilter.ItemTimedSale:
                    return 7;
                case ItemStateFilter.ItemViolation:
                    return 8;
                case ItemStateFilter.ItemOther:
                    return 9;
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Returns the number of pages needed at pageSize, not the item count, for each state that
        /// has at least one item. A page size of 1 is enough because only CountTotal is read. For
        /// example, CountTotal 85 with pageSize 40 gives Ceiling(2.125) = 3 pages. A state whose
        /// response is null or whose total is zero gets no entry, so callers skip it.
        /// </summary>
        private Dictionary<ItemStateFilter, int> GetItemCount(Sys_shop shop, int pageSize)
        {
            Dictionary<ItemStateFilter, int> stateCount = new Dictionary<ItemStateFilter, int>();
            foreach (ItemStateFilter state in DataBaseFlag)
            {
                if (state == ItemStateFilter.Delete)
                    continue;
                SellerSearchItemListDTO dto = new SellerSearchItemListDTO();
                dto.PageIndex = 1;
                dto.PageSize = 1;
                dto.ItemState = GetApiItemState(state);
                dto.SellerUin = DataConvert.ToLong(shop.Username);
                SellerSearchItemListRequest request = new SellerSearchItemListRequest(dto);
                SellerSearchItemListResponse response = SearchSellerItemList(request, shop);
                if (response == null)
                    continue;
                if (!stateCount.ContainsKey(state) && response.CountTotal > 0)
                    stateCount[state] = DataConvert.ToInt(Math.Ceiling(response.CountTotal / (pageSize * 1.0)));
            }
            return stateCount;
        }

        /// <summary>
        /// Both output dictionaries are created first, so callers get empty dictionaries, never
        /// null, when the shop is null or no state has items.
        /// </summary>
        public void CollectItemCodes(Sys_shop shop, out Dictionary<string, string> htItemLocalCode, out Dictionary<string, string> htItemName)
        {
            htItemLocalCode = new Dictionary<string, string>();
            htItemName = new Dictionary<string, string>();
            if (shop == null)
            {
                return;
            }

            int pageSize = 40;
            Dictionary<ItemStateFilter, int> stateCount = GetItemCount(shop, pageSize);

            foreach (ItemStateFilter state in DataBaseFlag)
            {
                if (!stateCount.ContainsKey(state))
                    continue;
                // Pages are 1-based, so indices run from 1 to the page count from GetItemCount,
                // inclusive; a null or empty page is skipped and the loop goes on to the next one.
                for (int i = 1; i <= stateCount[state]; i++)
                {
                    SellerSearchItemListDTO dto = new SellerSearchItemListDTO();
                    dto.PageIndex = i;
                    dto.PageSize = pageSize;
                    dto.ItemState = GetApiItemState(state);
                    dto.SellerUin = DataConvert.ToLong(shop.Username);
                    SellerSearchItemListRequest request = new SellerSearchItemListRequest(dto);
                    SellerSearchItemListResponse itemListResponse = SearchSellerItemList(request, shop);
                    if (itemListResponse == null || itemListResponse.ItemList == null || itemListResponse.ItemList.Count == 0)
                        continue;

                    AddItems(itemListResponse.ItemList, ref htItemLocalCode, ref htItemName);
                }
            }

        }

        /// <summary>
        /// Builds a new list on each read. Its order, on-shelf before in-stock, is the order in
        /// which states are counted and fetched.
        /// </summary>
        private IList<ItemStateFilter> DataBaseFlag
        {
            get
            {
                IList<ItemStateFilter> DataBaseFlag = new List<ItemStateFilter>();
                DataBaseFlag.Add(ItemStateFilter.ItemShelves);
                DataBaseFlag.Add(ItemStateFilter.ItemStock);
                return DataBaseFlag;
            }
        }

        /// <summary>
        /// Calls the service at most twice. A second call happens only when the first response is
        /// non-null, carries no error, and has a null or empty item list. A null or error response
        /// is logged and returned at once. A populated response is returned after logging any error
        /// flag it carries. After two empty results the last response is returned as is.
        /// </summary>
        private SellerSearchItemListResponse SearchSellerItemList(SellerSearchItemListRequest request, Sys_shop shop)
        {
            Open.Paipai.Business.Item itemBiz = new Open.Paipai.Business.Item();
            PaiPaiToken token = ShopTokenCache.GetToken(shop);
            SellerSearchItemListResponse response = null;
            int tryCount = 0;
            while (tryCount++ < 2)
            {
                response = itemBiz.GetSellerSearchItemList(request, token);
                if (response == null || response.ItemList == null || response.ItemList.Count == 0)
                {
                    if (response == null)
                    {
                        Log.WriteLog("拍拍商铺预载失败：state" + request.DTO.ItemState + "page" + request.DTO.PageIndex + "返回空值");
                    }
                    else if (response.IsError)
                    {
                        Log.WriteLog("拍拍商铺预载失败：try:" + tryCount + ";errMsg:" + response.ErrMsg);
                    }
                    else
                    {
                        continue;
                    }
                }
                else if (response.IsError)
                {
                    Log.WriteLog("拍拍商铺预载失败：try:" + tryCount + ";errMsg:" + response.ErrMsg);
                }
                break;
            }
            return response;
        }

        /// <summary>
        /// Adds each non-empty code and name. The duplicate check uses the untrimmed text, but the
        /// stored key is trimmed, so " A" and "A" both end up under key "A" and the later one
        /// overwrites the earlier. The items' own fields are also trimmed in place.
        /// </summary>
        private void AddItems(List<Open.Paipai.Response.Item> items, ref Dictionary<string, string> htItemLocalCode, ref Dictionary<string, string> htItemName)
        {
            foreach (Open.Paipai.Response.Item item in items)
            {
                if (!string.IsNullOrEmpty(item.ItemLocalCode) && !htItemLocalCode.ContainsKey(item.ItemLocalCode))
                {
                    item.ItemLocalCode = item.ItemLocalCode.Trim();
                    htItemLocalCode[item.ItemLocalCode] = item.ItemLocalCode;
                }
                if (!string.IsNullOrEmpty(item.ItemName) && !htItemName.ContainsKey(item.ItemName))
                {
                    item.ItemName = item.ItemName.Trim();
                    htItemName[item.ItemName] = item.ItemName;
                }
            }
        }
    }
}
