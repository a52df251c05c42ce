using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.Tool.QuaveZa.IService;
using Renrafen.Tool.QuaveZa.IDao;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.ComModule.DbEntity;
using System.Text.RegularExpressions;
using Renrafen.Tool.QuaveZa.ViewEntity;
using Renrafen.CommonUtil;
using Newtonsoft.Json;

namespace Renrafen.Tool.QuaveZa.Service
{
    public class QuaveZaTransDetailResultService : IQuaveZaTransDetailResultService, IServiceBase
    {
        #region 字段
        /// <summary>
        /// Set once by the constructor and never reassigned; every query and the delete go through
        /// it.
        /// </summary>
        private IQuaveZaTransDetailResultDao _quaveZaTransDetailResultDao;
        #endregion

        #region 构造方法
        public QuaveZaTransDetailResultService(IQuaveZaTransDetailResultDao quaveZaTransDetailResultDao)
        {
            _quaveZaTransDetailResultDao = quaveZaTransDetailResultDao;
        }
        /// <summary>
        /// Forwards to the DAO unchanged; the duplicate check below loads its items through
        /// GetSpitem(string.Empty) instead.
        /// </summary>
        public IList<Sp_item> GetSpItemList()
        {
            return _quaveZaTransDetailResultDao.GetSpItemList();
        }
        #endregion

        /// <summary>
        /// 删除商品
        /// </summary>
        public void OnDeleteItem(int id)
        {
            // Delegates directly with no existence check, so what happens for an unknown id is
            // decided by the DAO.
            _quaveZaTransDetailResultDao.OnDeleteItem(id);
        }
        /// <summary>
        /// 取得检测结果
        /// </summary>
        /// <param name="searchName"></param>
        /// <param name="integrity"></param>
        /// <returns></returns>
        public IList<Sp_item> GetSpitem(string searchName, int integrity)
        {
            // Both GetSpitem overloads only forward their arguments; any filtering by searchName
            // or integrity happens in the DAO.
            return _quaveZaTransDetailResultDao.GetSpitem(searchName, integrity);
        }
        /// <summary>
        /// 取得检测结果
        /// </summary>
        /// <param name="searchName"></param>
        /// <returns></returns>
        public IList<Sp_item> GetSpitem(string searchName)
        {
            return _quaveZaTransDetailResultDao.GetSpitem(searchName);
        }

        #region 重复铺货
        /// <summary>
        /// 按名称或编码检测重复铺货
        /// </summary>
        public IList<QuaveZaCheckItemResultViewEntity> OnCheckItemName(int shopId)
        {
            // A result list is created only for a positive shopId; otherwise the method returns
            // null, including on the CancelCheck path.
            IList<QuaveZaCheckItemResultViewEntity> listCheckItem = null;
            if (shopId > 0)
            {
                listCheckItem = new List<QuaveZaCheckItemResultViewEntity>();
            }

            // Loads local items with an empty search name; this list is the source of every
            // reported row.
            IList<Sp_item> listSpItem = _quaveZaTransDetailResultDao.GetSpitem(string.Empty);
            Dictionary<int, string> dicCheckType = new Dictionary<int, string>();

            //重复铺货检测方式
            string checkType = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "YZataHandSet", "IsCheckItemName", "");
            // The setting is tested with Contains, so it can hold several flags; CancelCheck
            // overrides everything and returns before any mapping or remote call.
            if (checkType.Contains("CancelCheck"))
            {
                return listCheckItem;
            }
            // Builds an Id → comparison value map. Name mode takes precedence, so a setting
            // containing both CheckItemName and CheckItemCode uses names only. In code mode, items
            // with an empty code are left out. If neither flag is present, the dictionary stays
            // empty and the paging below stops at once.
            foreach (Sp_item itemSp in listSpItem)
            {
                if (checkType.Contains("CheckItemName"))
                {
                    dicCheckType[itemSp.Id] = itemSp.Name.Trim();
                }
                else if (checkType.Contains("CheckItemCode") && !string.IsNullOrEmpty(itemSp.Code))
                {
                    dicCheckType[itemSp.Id] = itemSp.Code.Trim();
                }
            }

            try
            {
                // Remote items are read 20 per page in both passes below.
                int pageSize = 20;
                #region 仓库中商品
                ObdeBex.Request.Item.GetInventoryItemsRequest inventoryItemsRequest = new ObdeBex.Request.Item.GetInventoryItemsRequest();
                inventoryItemsRequest.Fields = "num_iid,alias,title,outer_id,detail_url";
                // A one-item probe is sent first only to read total_results from the raw body
                // before the real paging starts.
                inventoryItemsRequest.PageNo = 1;
                inventoryItemsRequest.PageSize = 1;
                //有赞仓库中商品
                ObdeBex.Response.Item.GetInventoryItemsResponse inventoryItemsMResponse = ToolServer.QuaveZaItem.GetInventoryItems(inventoryItemsRequest, shopId);
                if (inventoryItemsMResponse != null && !string.IsNullOrEmpty(inventoryItemsMResponse.Body))
                {
                    // Captures the text after "total_results": up to the next closing brace. If
                    // there is no match or the capture is empty, totalNum stays 0 and no pages are
                    // fetched.
                    Regex regex = new Regex(@"(?is)""total_results"":(?<totalNum>.*?)\}", RegexOptions.IgnoreCase);
                    Match match = regex.Match(inventoryItemsMResponse.Body);
                    int totalNum = 0;//总数
                    int totalPage = 0;//总页数
                    if (match != null && match.Success && !string.IsNullOrEmpty(match.Groups["totalNum"].Value))
                    {
                        totalNum = DataConvert.ToInt(match.Groups["totalNum"].Value);
                    }
                    // Ceiling division: 45 items give 45 % 20 = 5, so 2 + 1 = 3 pages. 40 items
                    // give exactly 2 pages, and 0 items give 0, so the loop never runs.
                    if (totalNum % pageSize == 0)
                    {
                        totalPage = totalNum / pageSize;
                    }
                    else if (totalNum % pageSize > 0)
                    {
                        totalPage = (totalNum / pageSize) + 1;
                    }

                    // Pages are 1-based, and the probe's request object is reused with PageSize
                    // raised from 1 to 20.
                    for (int i = 1; i <= totalPage; i++)
                    {
                        // Stops once every local item has been reported, which avoids further
                        // remote calls.
                        if (dicCheckType != null && dicCheckType.Count == 0) { break; }
                        inventoryItemsRequest.PageNo = i;
                        inventoryItemsRequest.PageSize = pageSize;
                        inventoryItemsMResponse = ToolServer.QuaveZaItem.GetInventoryItems(inventoryItemsRequest, shopId);
                        if (inventoryItemsMResponse != null && !string.IsNullOrEmpty(inventoryItemsMResponse.Body))
                        {
                            //有赞仓库中商品
                            QuaveZaItemsInventoryEntity QuaveZaInventoryShopItemList = JsonConvert.DeserializeObject<QuaveZaItemsInventoryEntity>(Unicode_js_1(inventoryItemsMResponse.Body));

                            // The body is unescaped by Unicode_js_1 before deserialization, so
                            // titles and codes compare against local text as plain characters.
                            foreach (var inventoryShopItem in QuaveZaInventoryShopItemList.Response.Items)
                            {
                                if (dicCheckType != null && dicCheckType.Count == 0) { break; }
                                // The title is trimmed in place, so it matches the trimmed local
                                // names and the stored ShopItemName is the trimmed title.
                                inventoryShopItem.Title = inventoryShopItem.Title.Trim();
                                
                                //检测名称重复
                                if (checkType.Contains("CheckItemName") && dicCheckType.ContainsValue(inventoryShopItem.Title))
                                {
                                    // ContainsValue is an exact match on the trimmed title. The
                                    // predicate then reports only local products still in
                                    // dicCheckType whose trimmed name equals the title.
                                    CheckItem(listSpItem, listCheckItem, dicCheckType, inventoryShopItem, x => dicCheckType.ContainsKey(x.Id) && dicCheckType[x.Id] == inventoryShopItem.Title, "名称重复");
                                }
                                //检测编码重复
                                else if (checkType.Contains("CheckItemCode") && !string.IsNullOrEmpty(inventoryShopItem.Outer_id) && dicCheckType.ContainsValue(inventoryShopItem.Outer_id))
                                {
                                    // The lookup needs an exact code, and the predicate then
                                    // reports only local products still in dicCheckType whose
                                    // trimmed code equals Outer_id.
                                    CheckItem(listSpItem, listCheckItem, dicCheckType, inventoryShopItem, x => dicCheckType.ContainsKey(x.Id) && dicCheckType[x.Id] == inventoryShopItem.Outer_id, "编码重复");
                                }
                            }
                        }
                    }
                }
                #endregion
                #region 出售中商品
                // The on-sale pass runs only while some local item is still unreported, so items
                // already matched in the warehouse are not reported again.
                if (dicCheckType != null && dicCheckType.Count > 0)
                {
                    ObdeBex.Request.Item.GetOnsaleItemsRequest getOnsaleItemsRequest = new ObdeBex.Request.Item.GetOnsaleItemsRequest();
                    getOnsaleItemsRequest.Fields = "num_iid,alias,title,outer_id,detail_url";
                    getOnsaleItemsRequest.PageNo = 1;
                    getOnsaleItemsRequest.PageSize = 1;
                    //有赞出售中商品
                    ObdeBex.Response.Item.GetOnsaleItemsResponse onsaleItemsMResponse = ToolServer.QuaveZaItem.GetOnsaleItems(getOnsaleItemsRequest, shopId);
                    if (onsaleItemsMResponse != null && !string.IsNullOrEmpty(onsaleItemsMResponse.Body))
                    {
                        // Uses the same probe, total and page computation as the warehouse pass,
                        // and both responses deserialize into the same entity type.
                        Regex regex = new Regex(@"(?is)""total_results"":(?<totalNum>.*?)\}", RegexOptions.IgnoreCase);
                        Match match = regex.Match(onsaleItemsMResponse.Body);
                        int totalNum = 0;//总数
                        int totalPage = 0;//总页数
                        if (match != null && match.Success && !string.IsNullOrEmpty(match.Groups["totalNum"].Value))
                        {
                            totalNum = DataConvert.ToInt(match.Groups["totalNum"].Value);
                        }
                        if (totalNum % pageSize == 0)
                        {
                            totalPage = totalNum / pageSize;
                        }
                        else if (totalNum % pageSize > 0)
                        {
                            totalPage = (totalNum / pageSize) + 1;
                        }

                        for (int i = 1; i <= totalPage; i++)
                        {
                            if (dicCheckType != null && dicCheckType.Count == 0) { break; }
                            getOnsaleItemsRequest.PageNo = i;
                            getOnsaleItemsRequest.PageSize = pageSize;
                            onsaleItemsMResponse = ToolServer.QuaveZaItem.GetOnsaleItems(getOnsaleItemsRequest, shopId);
                            if (onsaleItemsMResponse != null && !string.IsNullOrEmpty(onsaleItemsMResponse.Body))
                            {
                                //有赞出售中商品
                                QuaveZaItemsInventoryEntity QuaveZaOnsaleShopItemList = JsonConvert.DeserializeObject<QuaveZaItemsInventoryEntity>(Unicode_js_1(onsaleItemsMResponse.Body));

                                foreach (var onsaleShopItem in QuaveZaOnsaleShopItemList.Response.Items)
                                {
                                    if (dicCheckType != null && dicCheckType.Count == 0) { break; }
                                    onsaleShopItem.Title = onsaleShopItem.Title.Trim();

                                    //检测商品名称重复
                                    if (checkType.Contains("CheckItemName") && dicCheckType.ContainsValue(onsaleShopItem.Title))
                                    {
                                        // Matches the same way as the warehouse pass; ContainsKey
                                        // is needed because the dictionary shrinks, and indexing a
                                        // removed Id would throw.
                                        CheckItem(listSpItem, listCheckItem, dicCheckType, onsaleShopItem, x => dicCheckType.ContainsKey(x.Id) && dicCheckType[x.Id] == onsaleShopItem.Title, "名称重复");
                                    }
                                    //检测编码重复
                                    else if (checkType.Contains("CheckItemCode") && !string.IsNullOrEmpty(onsaleShopItem.Outer_id) && dicCheckType.ContainsValue(onsaleShopItem.Outer_id))
                                    {
                                        CheckItem(listSpItem, listCheckItem, dicCheckType, onsaleShopItem, x => dicCheckType.ContainsKey(x.Id) && dicCheckType[x.Id] == onsaleShopItem.Outer_id, "编码重复");
                                    }
                                }
                            }
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Any failure while fetching or parsing is only logged, and the rows found up to
                // that point are still returned. Work done before the try, such as loading local
                // items and building the dictionary, is not covered by this catch.
                Log.WriteLog("重复铺货检测出现异常！" + ex);
            }

            return listCheckItem;
        }

        /// <summary>
        /// Unicode解码工具
        /// </summary>
        public string Unicode_js_1(string str)
        {
            string outStr = "";
            Regex regex = new Regex(@"(?i)\\u([0-9a-f]{4})");
            outStr = regex.Replace(str, delegate(Match m1)
            {
                return ((char)Convert.ToInt32(m1.Groups[1].Value, 16)).ToString();
            });

            return outStr;
        }

        /// <summary>
        /// Adds one result row for each local item the predicate selects, pairing it with the
        /// remote item and the given label, with the row's state starting at No. Removing each
        /// reported Id means a local item appears at most once across both passes, and it also
        /// drives the early exits in OnCheckItemName.
        /// </summary>
        private void CheckItem(IList<Sp_item> spItems, IList<QuaveZaCheckItemResultViewEntity> checkItems, Dictionary<int, string> dicCheckType, Items shopItem, Predicate<Sp_item> match, string checkType)
        {
            // Matches are collected into a separate list first, so the loop changes only the
            // dictionary and not the list it iterates.
            List<Sp_item> spItemList = FindAll<Sp_item>(spItems, match);
            foreach (Sp_item item in spItemList)
            {
                QuaveZaCheckItemResultViewEntity checkItem = new QuaveZaCheckItemResultViewEntity
                {
                    ItemId = item.Id,
                    SysId = item.Sysid,
                    ShopId = item.Shopid,
                    PhotoUrl = item.Photo,
                    CheckReuslt = checkType,
                    SourceItemName = item.Name,
                    SourceItemCode = item.Code,
                    ShopItemName = shopItem.Title,
                    ShopItemCode = shopItem.Outer_id,
                    ShopItemId = shopItem.Num_iid,
                    ShopItemAlias = shopItem.Alias,
                    VDCheckItemState = QuaveZaCheckItemStateEnum.No,
                    ShopItemDetailUrl=shopItem.Detail_url
                };

                //处理检测结果
                checkItems.Add(checkItem);
                dicCheckType.Remove(item.Id);
            }
        }
        /// <summary>
        /// Uses List&lt;T&gt;.FindAll when the IList is actually a List&lt;T&gt; and filters by
        /// hand otherwise. Both paths keep input order and return a new list, which is empty when
        /// nothing matches.
        /// </summary>
        private List<T> FindAll<T>(IList<T> iList, Predicate<T> match)
        {
            List<T> list = iList as List<T>;
            if (list != null)
            {
                return list.FindAll(match);
            }
            else
            {
                List<T> resultList = new List<T>();
                foreach (T item in iList)
                {
                    if (match(item))
                    {
                        resultList.Add(item);
                    }
                }
                return resultList;
            }
        }
        #endregion
    }
}
