/*
 * Downloads one shop's Taobao item list on a background thread, filters the items against the
 * user's saved settings, and passes the result to the DAO to merge with the items already stored
 * for that shop. StartDownload resets the progress state and starts a thread that runs
 * DownloadData, which repeats DownloadTaobaoItemList up to two more times when an attempt fails
 * while the download is still running. Each attempt first requests one-item pages to learn the
 * total and the page count for each selected sale state, then reads 200-item pages, turns each new
 * item into a Shop_item through AddToItemListForTaobao and reports progress. The caller and the
 * worker share the _inExc flag: StopDownload clears it, the page loops check it, and
 * FireDownloadEndThreadSafe raises DownloadEnd only while it is still set. Both events are passed
 * through ToolServer.InvokeLabel whenever that control reports a cross-thread call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.Tool.DeleteShopItem.IService;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.DeleteShopItem.IDao;
using Renrafen.Tool.DeleteShopItem.ViewEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using System.Threading;
using Renrafen.Tool.DeleteShopItem.DbEntity;
using Renrafen.Tool.DeleteShopItem.Common;
using Renrafen.CommonUtil;
using Top.Api.Response;


namespace Renrafen.Tool.DeleteShopItem.Service
{
    public class DownloadItemListTaobaoService : IDownloadItemListTaobaoService,IServiceBase
    {

        #region Constructor



        /// <summary>
        /// The DAO is used only in the save step, to read the shop's stored items and to write back
        /// the merged list.
        /// </summary>
        public DownloadItemListTaobaoService(IShopItemMainDao shopItemMainDao)
        {
            _shopItemMainDao = shopItemMainDao;
        }
        #endregion



        #region Property
        #region CommonProperty

        /// <summary>
        /// StartDownload replaces this object, and the worker thread then changes it in place.
        /// Every ProgressChanged handler receives this same instance, so a handler that keeps a
        /// reference sees later updates.
        /// </summary>
        private ProgressBarViewEntity ProgressBarViewEntity
        {
            get;
            set;
        }

        private Dictionary<ItemStateEnum, int> ItemStateAndPageCountDic
        {
            get;
            set;
        }

        private IShopItemMainDao _shopItemMainDao;
        /// <summary>
        /// Caches the system sort for each platform category key (the item's Cid as a string),
        /// filled on demand by AddToItemListForTaobao. StartDownload does not clear it, so entries
        /// carry over to later downloads on the same instance. Only sorts that were found are
        /// stored, so a key with no sort is looked up again every time it appears.
        /// </summary>
        private Dictionary<string, Sys_sysSort> _dicSortKeyAndSysSort = new Dictionary<string, Sys_sysSort>();
        /// <summary>
        /// Running flag. The worker sets it at start, StopDownload and FireDownloadEndThreadSafe
        /// clear it, and every page loop and retry decision reads it to decide whether to go on.
        /// </summary>
        private bool _inExc=false;
        #endregion

        #region EventProperty
        public event DeleteShopItemProgressChangedEventHandler ProgressChanged;

        public event DownloadEndEventHandler DownloadEnd;

        #endregion

        #endregion

        #region Function
        #region EventFunction

        #endregion


        /// <summary>
        /// Resets progress to 0 of 1, reports the initial task text on the calling thread, and
        /// returns straight away. The real work runs on a background thread, so it does not keep
        /// the process alive on exit.
        /// </summary>
        public void StartDownload(Sys_shop shop)
        {
            ItemStateAndPageCountDic = new Dictionary<ItemStateEnum, int>();
            ProgressBarViewEntity = new ProgressBarViewEntity();
            ProgressBarViewEntity.CurValue = 0;
            ProgressBarViewEntity.MaxValue = 1;
            ProgressBarViewEntity.ProgressInfo = "";
            ProgressBarViewEntity.TaskInfo = "正在初始化下载商品列表";
            this.FireProgressChangedThreadSafe(ProgressBarViewEntity);
            // The shop goes in as the thread-start argument; DownloadData(object) casts it back.
            Thread downDataTask = new Thread(new ParameterizedThreadStart(this.DownloadData));
            downDataTask.IsBackground = true;
            downDataTask.Start(shop);
        }

        /// <summary>
        /// Only clears the flag. The worker stops at its next check, so a request already in
        /// progress finishes first. Because FireDownloadEndThreadSafe raises DownloadEnd only while
        /// the flag is set, a stopped download does not raise DownloadEnd.
        /// </summary>
        public void StopDownload()
        {
            _inExc = false;
        }
        #region JdFun

        /// <summary>
        /// Returns a new list on each read, with on-sale first and in-stock second, and this order
        /// decides which state is counted and downloaded first. Del is not in the list, so the Del
        /// checks below pass for both entries.
        /// </summary>
        private IList<ItemStateEnum> ItemStateEnumList
        {
            get
            {
                IList<ItemStateEnum> list = new List<ItemStateEnum>();
                list.Add(ItemStateEnum.Onsale);
                list.Add(ItemStateEnum.Instock);
                return list;
            }
        }

        /// <summary>
        /// Sends one request per selected state with page size 1, only to read TotalResults. It
        /// adds that total to totalCount and stores ceil(total / 200) as the page count: 401 items
        /// give 401 / 200.0 = 2.005, so 3 pages. A state with a null response or zero results gets
        /// no entry, and the download loop then skips that state.
        /// </summary>
        private Dictionary<ItemStateEnum, int> GetPageCountForTaobao(int shopId, ref long totalCount)
        {
            // SaleSate defaults to "Onsale". An empty value selects both states, "Onsale" or
            // "Instock" selects that one state, and any other value selects none, which leaves the
            // dictionary empty and totalCount at 0.
            string saleState = CommonUtil.DataConvert.ToString(ToolServer.ConfigData.GetUserConfig("AppConfig", CommonData.ToolCode.ToUpper(), "SaleSate", "Onsale"));

            Dictionary<ItemStateEnum, int> dic = new Dictionary<ItemStateEnum, int>();
            foreach (ItemStateEnum es in ItemStateEnumList)
            {
                if (es != ItemStateEnum.Del)
                {
                    // Empty setting: both states are counted, each through its own platform call.
                    if (string.IsNullOrEmpty(saleState))
                    {
                        if (es == ItemStateEnum.Onsale)
                        {
                            var req = new Top.Api.Request.ItemsOnsaleGetRequest();
                            req.Fields = "title";
                            req.PageNo = 1L;
                            req.PageSize = 1L;
                            ItemsOnsaleGetResponse response = ToolServer.Taobao.Item.GetOnsaleItemListByBt(req, shopId);
                            if (response != null)
                            {
                                totalCount = totalCount + CommonUtil.DataConvert.ToLong(response.TotalResults);
                                if (!dic.ContainsKey(es) && response.TotalResults > 0)
                                    dic.Add(es, CommonUtil.DataConvert.ToInt(Math.Ceiling(response.TotalResults / 200.0)));
                            }
                        }
                        else
                        {
                            var req = new Top.Api.Request.ItemsInventoryGetRequest();
                            req.Fields = "title";
                            req.PageNo = 1L;
                            req.PageSize = 1L;
                            var response = ToolServer.Taobao.Item.GetInventoryItemListByBt(req, shopId);
                            if (response != null)
                            {
                                totalCount = totalCount + CommonUtil.DataConvert.ToLong(response.TotalResults);
                                if (!dic.ContainsKey(es) && response.TotalResults > 0)
                                    dic.Add(es, CommonUtil.DataConvert.ToInt(Math.Ceiling(response.TotalResults / 200.0)));
                            }
                        }

                    }
                    else
                    {
                        // A single configured state: only the list entry that matches it sends a
                        // request.
                        if (es == ItemStateEnum.Onsale && saleState == "Onsale")
                        {
                            var req = new Top.Api.Request.ItemsOnsaleGetRequest();
                            req.Fields = "title";
                            req.PageNo = 1L;
                            req.PageSize = 1L;
                            ItemsOnsaleGetResponse response = ToolServer.Taobao.Item.GetOnsaleItemListByBt(req, shopId);
                            if (response != null)
                            {
                                totalCount = totalCount + CommonUtil.DataConvert.ToLong(response.TotalResults);
                                if (!dic.ContainsKey(es) && response.TotalResults > 0)
                                    dic.Add(es, CommonUtil.DataConvert.ToInt(Math.Ceiling(response.TotalResults / 200.0)));
                            }
                        }
                        if (es == ItemStateEnum.Instock && saleState == "Instock")
                        {
                            var req = new Top.Api.Request.ItemsInventoryGetRequest();
                            req.Fields = "title";
                            req.PageNo = 1L;
                            req.PageSize = 1L;
                            var response = ToolServer.Taobao.Item.GetInventoryItemListByBt(req, shopId);
                            if (response != null)
                            {
                                totalCount = totalCount + CommonUtil.DataConvert.ToLong(response.TotalResults);
                                if (!dic.ContainsKey(es) && response.TotalResults > 0)
                                    dic.Add(es, CommonUtil.DataConvert.ToInt(Math.Ceiling(response.TotalResults / 200.0)));
                            }
                        }

                    }
                }

            }
            return dic;
        }

        /// <summary>
        /// Maps ApproveStatus onto the stored state. "onsale" gives State 1 and Onsell "0".
        /// "instock" gives State 9 when Num is 0, otherwise -1 for a violation, otherwise 0; a zero
        /// count wins over a violation. Any other status leaves spItem unchanged.
        /// </summary>
        private void GetStateForTaobao(Top.Api.Domain.Item item, ref Shop_item spItem)
        {
            switch (item.ApproveStatus)
            {
                case "onsale":
                    spItem.State = 1;
                    spItem.Onsell = "0";
                    break;
                case "instock":
                    if (item.Num == 0)
                    {
                        spItem.State = 9;
                    }
                    else if (item.Violation)
                    {
                        spItem.State = -1;
                    }
                    else
                    {
                        spItem.State = 0;
                    }
                    // A timed in-stock item gets Onsell "1" and its scheduled list time split into
                    // date, hour and minute. Every other in-stock item gets Onsell "2".
                    if (item.IsTiming)
                    {
                        spItem.Onsell = "1";
                        DateTime time = CommonUtil.DataConvert.ToDateTime(item.ListTime);
                        spItem.Onselldate = time.Date;
                        spItem.Onsellhour = CommonUtil.DataConvert.ToString(time.Hour);
                        spItem.Onsellmin = CommonUtil.DataConvert.ToString(time.Minute);
                    }
                    else
                    {
                        spItem.Onsell = "2";
                    }
                    
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Matches the item's comma-separated seller category keys against the shop's sort records.
        /// An empty key string clears both fields. A null sort list returns without touching either
        /// field, so it keeps whatever values it already had.
        /// </summary>
        private void GetShopSortIdAndNamesForTaobao(string sellerCids, int shopId, ref Shop_item spItem, IList<Sys_shopSort> sysShopSortList)
        {
            if (string.IsNullOrEmpty(sellerCids))
            {
                spItem.Shopsortnames = string.Empty;
                spItem.Shopsortids = string.Empty;
                return;
            }
            if (sysShopSortList == null)
            {
                return;
            }
            string[] keysArry = sellerCids.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            // Used as a set, so repeated keys count once.
            Dictionary<string, int> dic = new Dictionary<string, int>();
            foreach (string key in keysArry)
            {
                dic[key] = 0;
            }
            IList<Sys_shopSort> list = new List<Sys_shopSort>();
            foreach (Sys_shopSort item in sysShopSortList)
            {
                // Deleted sorts are skipped. Keyinshop is trimmed before matching, and the result
                // follows the order of sysShopSortList, not the order of sellerCids.
                if (item.Isdelete == 0 && dic.ContainsKey(item.Keyinshop.Trim()))
                {
                    list.Add(item);
                }
            }
            if (list != null && list.Count > 0)
            {
                // Ids are wrapped in commas on both sides: sorts 3 and 7 give ",3,7,". Names are
                // joined with commas, giving "A,B". The 500-character limit is checked after the
                // id is appended, so the sort whose name would pass the limit still appears in
                // Shopsortids; the loop then stops, and later sorts appear in neither field.
                spItem.Shopsortids = ",";
                spItem.Shopsortnames = string.Empty;
                foreach (Sys_shopSort shopsort in list)
                {
                    spItem.Shopsortids += shopsort.Id + ",";
                    if (!string.IsNullOrEmpty(spItem.Shopsortnames))
                    {
                        spItem.Shopsortnames += ",";
                    }
                    if ((spItem.Shopsortnames + shopsort.Sortname).Length > 500)
                    {
                        break;
                    }
                    spItem.Shopsortnames += shopsort.Sortname;

                }
            }

        }
        /// <summary>
        /// Converts one page of platform items into Shop_item rows and appends them to tempList.
        /// The filter settings are read again on each call, that is, once per page. Items are
        /// dropped when they fail any filter or when their NumIid is already in dicItemCode.
        /// </summary>
        private void AddToItemListForTaobao(List<Top.Api.Domain.Item> list, ref Dictionary<string, string> dicItemCode, int shopId, ref IList<Shop_item> tempList, IList<Sys_shopSort> sysShopSortList)
        {

            string itemName = CommonUtil.DataConvert.ToString(ToolServer.ConfigData.GetUserConfig("AppConfig", CommonData.ToolCode.ToUpper(), "SItemKeyWord", ""));
            string itemCode = CommonUtil.DataConvert.ToString(ToolServer.ConfigData.GetUserConfig("AppConfig", CommonData.ToolCode.ToUpper(), "SItemCode", ""));
            bool chkViolations = CommonUtil.DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", CommonData.ToolCode.ToUpper(), "CHKViolationsItem", ""));
            bool chkRcmd = CommonUtil.DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", CommonData.ToolCode.ToUpper(), "CHKRcmdItem", ""));
            decimal floorPrice = CommonUtil.DataConvert.ToDecimal(ToolServer.ConfigData.GetUserConfig("AppConfig", CommonData.ToolCode.ToUpper(), "FloorPrice", ""));
            decimal ceilingPrice = CommonUtil.DataConvert.ToDecimal(ToolServer.ConfigData.GetUserConfig("AppConfig", CommonData.ToolCode.ToUpper(), "CeilingPrice", ""));
           Sys_sysSort tempSort=null;
            foreach (Top.Api.Domain.Item temp in list)
            {

                // Title filter is an ordinal, case-sensitive substring match, and it applies only
                // when a keyword is set.
                if (!string.IsNullOrEmpty(itemName) && !temp.Title.Contains(itemName))
                {
                    continue;
                }
                // When a code filter is set, items without an OuterId are always dropped.
                if (!string.IsNullOrEmpty(itemCode) && (temp.OuterId == null || !temp.OuterId.Contains(itemCode)))
                {
                    continue;
                }
                // The showcase flag must equal the setting exactly: false keeps only items not in
                // a showcase, and true keeps only showcase items.
                if (temp.HasShowcase != chkRcmd)
                {
                    continue;
                }
                // Items with violations are kept only when CHKViolationsItem is true.
                if (!chkViolations && temp.Violation)
                {
                    continue;
                }
                // The price filter applies when either bound is non-zero. Equal bounds require
                // that exact price. If the floor is above the ceiling, the range [ceiling, floor]
                // is used instead: floor 100 and ceiling 50 keep 80 and drop 120. With only a
                // floor of 30 set, the ceiling is 0, so the kept range is 0 to 30.
                if (floorPrice != 0 || ceilingPrice != 0)
                {
                    if (floorPrice == ceilingPrice)
                    {
                        if (CommonUtil.DataConvert.ToDecimal(temp.Price) != floorPrice)
                        {
                            continue;
                        }
                    }
                    else if (floorPrice > ceilingPrice)
                    {
                        if (ceilingPrice > CommonUtil.DataConvert.ToDecimal(temp.Price))
                        {
                            continue;
                        }
                        if (CommonUtil.DataConvert.ToDecimal(temp.Price) > floorPrice)
                        {
                            continue;
                        }
                    }
                    else if (ceilingPrice > floorPrice)
                    {
                        // Normal case: an inclusive range from floor to ceiling.
                        if (floorPrice > CommonUtil.DataConvert.ToDecimal(temp.Price) || CommonUtil.DataConvert.ToDecimal(temp.Price) > ceilingPrice)
                        {
                            continue;
                        }
                    }

                }
                // The NumIid string is the duplicate key across pages and states. Only items that
                // passed the filters are recorded, so an item that was filtered out is checked
                // again if it turns up later.
                if (!dicItemCode.ContainsKey(temp.NumIid.ToString()))
                {
                    Shop_item spItem = new Shop_item();
                    spItem.Name = temp.Title;
                    spItem.Code = temp.OuterId;
                    spItem.Shopid = shopId;
                    spItem.Onlinekey = temp.NumIid.ToString();
                    spItem.Listtime = CommonUtil.DataConvert.ToDateTime(temp.ListTime);
                    spItem.Delisttime = CommonUtil.DataConvert.ToDateTime(temp.DelistTime);
                    GetStateForTaobao(temp, ref spItem);
                    GetShopSortIdAndNamesForTaobao(temp.SellerCids, shopId, ref spItem, sysShopSortList);
                    spItem.Photo = temp.PicUrl;
                    // System id 1 is fixed here and is also the id used below to look up the
                    // system sort.
                    spItem.Sysid = 1;
                    spItem.Del = 0;
                    spItem.Isrmd = temp.HasDiscount ? "1" : "0";
                    spItem.Modifydate = DateTime.Now;
                    spItem.Nums = CommonUtil.DataConvert.ToInt(temp.Num);
                    spItem.Price = CommonUtil.DataConvert.ToDecimal(temp.Price);
                    spItem.Validdate = CommonUtil.DataConvert.ToString(temp.ValidThru);
                    // The category id becomes the sort key, resolved below through the cache or
                    // ToolServer.ProductData.
                    spItem.Syssortkeys = temp.Cid.ToString();
                    spItem.Showurl = "http://item.taobao.com/item.htm?id=" + temp.NumIid;
                    if (_dicSortKeyAndSysSort == null)
                    {
                        _dicSortKeyAndSysSort = new Dictionary<string, Sys_sysSort>();
                    }
                    if (_dicSortKeyAndSysSort.ContainsKey(spItem.Syssortkeys))
                    {
                        tempSort = _dicSortKeyAndSysSort[spItem.Syssortkeys];
                    }
                    else
                    {
                        tempSort = ToolServer.ProductData.GetSortBySysIdAndKeys(1, spItem.Syssortkeys);
                        if (tempSort != null)
                            _dicSortKeyAndSysSort[spItem.Syssortkeys] = tempSort;
                    }
                    // If no sort is found, Syssortid and Syssortname keep the Shop_item defaults.
                    if (tempSort != null)
                    {
                        spItem.Syssortid = tempSort.Id;
                        spItem.Syssortname = tempSort.Name;
                    }
                    
                    tempList.Add(spItem);
                    dicItemCode.Add(temp.NumIid.ToString(), "");
                }
            }
        }

        /// <summary>
        /// Thread entry point. It sets the running flag, runs the retry wrapper with a counter of
        /// 0, logs any escaping exception, and always reports the result through
        /// FireDownloadEndThreadSafe in finally. After that it calls Thread.Abort on the current
        /// thread when InvokeLabel reports a cross-thread call, which is the case when this runs on
        /// the worker.
        /// </summary>
        private void DownloadData(object shopObj)
        {
            bool isSuc = false;
            try
            {
                _inExc = true;
                int num = 0;
                // A non-Sys_shop argument becomes null, and the inner method returns false for
                // null.
                Sys_shop shop = shopObj as Sys_shop;
                isSuc = DownloadData(shop, ref num);
            }
            catch (Exception ex)
            {
                CommonUtil.Log.WriteLog(ex);
            }
            finally
            {
                FireDownloadEndThreadSafe(isSuc);
                if (ToolServer.InvokeLabel.InvokeRequired)
                {
                    Thread.CurrentThread.Abort();
                }
            }


        }

        /// <summary>
        /// num counts retries, so a download gets at most three attempts. A false result or an
        /// exception triggers another attempt only while _inExc is still true. A false result also
        /// covers "no items collected", so a shop whose filters match nothing is downloaded three
        /// times before DownloadEnd(false) is raised.
        /// </summary>
        private bool DownloadData(Sys_shop shop, ref int num)
        {
            try
            {
                if (shop == null)
                    return false;
                bool flag = DownloadTaobaoItemList(shop);

                if (!flag && _inExc == true)
                {
                    if (num < 2)
                    {
                        num = num + 1;
                        return DownloadData(shop, ref num);
                    }
                }
                return flag;
            }
            catch (Exception ex)
            {
                CommonUtil.Log.WriteLog(ex);
                if (_inExc == true)
                {
                    if (num < 2)
                    {
                        num = num + 1;
                        return DownloadData(shop, ref num);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns true only when at least one item was collected and saved. It returns false for a
        /// null shop, a cleared running flag, or an empty result.
        /// </summary>
        private bool DownloadTaobaoItemList(Sys_shop sysShop)
        {
            if (sysShop == null)
                return false;
            int sourceShopId = sysShop.Id;
            if (_inExc == false)
            {
                return false;
            }
            // Shop sorts are loaded once per attempt and shared by every page.
            var sysShopSortList = ToolServer.ShopData.GetShopSortsByShopId(sourceShopId);
            IList<Shop_item> tempList = new List<Shop_item>();


            long totalCount = 0;
            Dictionary<string, string> dicItemCode = new Dictionary<string, string>();
            ProgressBarViewEntity.ProgressInfo = "正在获取商品总数量";
            this.FireProgressChangedThreadSafe(ProgressBarViewEntity);
            Dictionary<ItemStateEnum, int> dicPageCount = this.GetPageCountForTaobao(sourceShopId, ref totalCount);
            if (_inExc == false)
            {
                return false;
            }

            // The total over all selected states becomes the progress maximum. CurValue is not
            // reset here; SetTaskAndProgressInfo adds raw page sizes to it, counted before
            // filtering.
            ProgressBarViewEntity.MaxValue = (int)totalCount;
            string saleState = CommonUtil.DataConvert.ToString(ToolServer.ConfigData.GetUserConfig("AppConfig", CommonData.ToolCode.ToUpper(), "SaleSate", "Onsale"));
            foreach (ItemStateEnum es in ItemStateEnumList)
            {
                if (_inExc == false)
                    return false;
                // This must match the 200 divisor in GetPageCountForTaobao, or the page counts
                // will not cover the items.
                int pageSize = 200;
                if (es != ItemStateEnum.Del && dicPageCount.ContainsKey(es))
                {
                    if (string.IsNullOrEmpty(saleState))
                    {
                        if (es == ItemStateEnum.Onsale)
                        {

                            for (int i = 1; i <= dicPageCount[es]; i++)
                            {
                                if (_inExc == false)
                                    return false;
                                var req = new Top.Api.Request.ItemsOnsaleGetRequest();
                                // Fields chooses which item properties the response carries. The
                                // on-sale request also asks for sold_quantity.
                                req.Fields = "num_iid,title,delist_time,list_time,outer_id,seller_cids,approve_status,violation,is_timing,num,pic_url,has_showcase,price,cid,sold_quantity";
                                req.PageNo = i;
                                req.PageSize = pageSize;
                                ItemsOnsaleGetResponse response = ToolServer.Taobao.Item.GetOnsaleItemListByBt(req, sourceShopId);
                                // Empty or failed pages are skipped without a progress update, and
                                // the loop moves on to the next page.
                                if (response != null
                                    && response.Items != null
                                    && response.Items.Count != 0)
                                {
                                    this.AddToItemListForTaobao(response.Items, ref dicItemCode, sourceShopId, ref tempList, sysShopSortList);
                                    this.SetTaskAndProgressInfo(sysShop, es, response.Items.Count);
                                }
                            }
                        }
                        else
                        {
                            for (int i = 1; i <= dicPageCount[es]; i++)
                            {
                                if (_inExc == false)
                                    return false;
                                var req = new Top.Api.Request.ItemsInventoryGetRequest();
                                req.Fields = "num_iid,title,delist_time,list_time,outer_id,seller_cids,approve_status,violation,is_timing,num,pic_url,has_showcase,price,cid";
                                req.PageNo = i;
                                req.PageSize = pageSize;
                                var response = ToolServer.Taobao.Item.GetInventoryItemListByBt(req, sourceShopId);
                                if (response != null
                                    && response.Items != null
                                    && response.Items.Count != 0)
                                {
                                    this.AddToItemListForTaobao(response.Items, ref dicItemCode, sourceShopId, ref tempList, sysShopSortList);
                                    this.SetTaskAndProgressInfo(sysShop, es, response.Items.Count);
                                }
                            }
                        }
                    }
                    else
                    {
                        if (es == ItemStateEnum.Onsale && saleState == "Onsale")
                        {
                            for (int i = 1; i <= dicPageCount[es]; i++)
                            {
                                if (_inExc == false)
                                    return false;
                                var req = new Top.Api.Request.ItemsOnsaleGetRequest();
                                req.Fields = "num_iid,title,delist_time,list_time,outer_id,seller_cids,approve_status,violation,is_timing,num,pic_url,has_showcase,price,cid,sold_quantity";
                                req.PageNo = i;
                                req.PageSize = pageSize;
                                ItemsOnsaleGetResponse response = ToolServer.Taobao.Item.GetOnsaleItemListByBt(req, sourceShopId);
                                if (response != null
                                    && response.Items != null
                                    && response.Items.Count != 0)
                                {
                                    this.AddToItemListForTaobao(response.Items, ref dicItemCode, sourceShopId, ref tempList, sysShopSortList);
                                    this.SetTaskAndProgressInfo(sysShop, es, response.Items.Count);
                                }
                            }
                        }
                        else if (es == ItemStateEnum.Instock && saleState == "Instock")
                        {
                            for (int i = 1; i <= dicPageCount[es]; i++)
                            {
                                if (_inExc == false)
                                    return false;
                                var req = new Top.Api.Request.ItemsInventoryGetRequest();
                                req.Fields = "num_iid,title,delist_time,list_time,outer_id,seller_cids,approve_status,violation,is_timing,num,pic_url,has_showcase,price,cid";
                                req.PageNo = i;
                                req.PageSize = pageSize;
                                var response = ToolServer.Taobao.Item.GetInventoryItemListByBt(req, sourceShopId);
                                if (response != null
                                    && response.Items != null
                                    && response.Items.Count != 0)
                                {
                                    this.AddToItemListForTaobao(response.Items, ref dicItemCode, sourceShopId, ref tempList, sysShopSortList);
                                    this.SetTaskAndProgressInfo(sysShop, es, response.Items.Count);
                                }
                            }
                        }

                    }
                }


            }
            // A stop during the last page is caught here, before anything is saved.
            if (_inExc == false)
                return false;
            ProgressBarViewEntity.ProgressInfo = "正在保存商品列表信息";
            this.FireProgressChangedThreadSafe(ProgressBarViewEntity);
            // Nothing is saved when no items passed. The false result then leads to a retry.
            if (tempList.Count > 0)
            {
                // The columns to read for the shop's stored items, deleted ones included. This is
                // the existing data that UpdateSpItemList compares against.
                string[] spItemColumns = new string[]
                {
                    "Name", "Code", "Shopid", "Onlinekey", "Listtime", "Delisttime", "State", "Onsell", "Shopsortids",
                    "Shopsortnames", "Photo", "Sysid", "Del", "Isrmd", "Nums", "Price", "Showurl", "Shipway",
                    "Shipwayname", "Useshiptpl", "Shiptplid", "Shipslow", "Shipfast", "Shipems", "Id", "Validdate", "Syssortkeys"
                };
                var spItemAllList = _shopItemMainDao.GetSpItemListByShopIdContainsDel(sysShop.Id, spItemColumns);
                _shopItemMainDao.UpdateSpItemList(tempList, spItemAllList, sysShop.Id, sysShop.Sysid);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Copies the delegate to a local first, so an unsubscribe between the null check and the
        /// call cannot turn it into a null call.
        /// </summary>
        private void FireDownloadEnd(bool suc)
        {
            DownloadEndEventHandler handler = DownloadEnd;
            if (handler != null)
            {
                handler(suc);
            }
        }

        /// <summary>
        /// Raises DownloadEnd at most once per run: it clears _inExc before raising, so later calls
        /// return early, and a run already stopped by StopDownload raises nothing. Control.Invoke
        /// blocks the worker until the handler returns.
        /// </summary>
        private void FireDownloadEndThreadSafe(bool suc)
        {
            if (_inExc == false)
                return;
            _inExc = false;
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                ToolServer.InvokeLabel.Invoke(new FireDownloadEndDel(this.FireDownloadEnd), suc);
            }
            else
            {
                this.FireDownloadEnd(suc);
            }
        }

        private void FireProgressChanged(ProgressBarViewEntity viewEntity)
        {
            DeleteShopItemProgressChangedEventHandler handler = ProgressChanged;
            if (handler != null)
            {
                handler(viewEntity);
            }
        }

        /// <summary>
        /// Runs the handler on InvokeLabel's thread when needed; the worker waits until the handler
        /// finishes.
        /// </summary>
        private void FireProgressChangedThreadSafe(ProgressBarViewEntity viewEntity)
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                ToolServer.InvokeLabel.Invoke(new FireProgressChangedDel(this.FireProgressChanged), viewEntity);
            }
            else
            {
                this.FireProgressChanged(viewEntity);
            }
        }

        /// <summary>
        /// Adds the page's raw item count to CurValue and rebuilds the task text from the platform
        /// label, the shop name and the state label, where on-sale gets its own label and every
        /// other state gets the stock label. Example with MaxValue 450 and pages of 200, 200 and
        /// 50: remaining goes 250, 50, 0. If CurValue passes MaxValue, the count text is blanked
        /// instead of showing a negative remainder.
        /// </summary>
        private void SetTaskAndProgressInfo(Sys_shop sourceShop, ItemStateEnum itemState, int curCount)
        {
            string platform = "淘宝";
            // A name that is blank after trimming is left out. Otherwise the untrimmed name is
            // wrapped in double quotes.
            string sShopName = string.IsNullOrEmpty(sourceShop.Name.Trim()) ? string.Empty : "\"" + sourceShop.Name + "\"";
            string saleState = string.Empty;
            switch (itemState)
            {
                case ItemStateEnum.Onsale:
                    saleState = "在售";
                    break;
                default:
                    saleState = "库存";
                    break;
            }
            ProgressBarViewEntity.CurValue += curCount;
            ProgressBarViewEntity.TaskInfo = "正在从" + platform + "店铺" + sShopName + "中下载";
            ProgressBarViewEntity.TaskInfo += saleState + "商品列表,请稍候";
            if (ProgressBarViewEntity.MaxValue < ProgressBarViewEntity.CurValue)
            {
                ProgressBarViewEntity.ProgressInfo = "";
                this.FireProgressChangedThreadSafe(ProgressBarViewEntity);
                return;
            }
            ProgressBarViewEntity.ProgressInfo = "共" + CommonUtil.DataConvert.ToString(ProgressBarViewEntity.MaxValue) + "条商品,";
            ProgressBarViewEntity.ProgressInfo += "已下载" + CommonUtil.DataConvert.ToString(ProgressBarViewEntity.CurValue) + "条,";
            ProgressBarViewEntity.ProgressInfo += "剩余" + CommonUtil.DataConvert.ToString(ProgressBarViewEntity.MaxValue - ProgressBarViewEntity.CurValue) + "条待下载";
            this.FireProgressChangedThreadSafe(ProgressBarViewEntity);
        }
        #endregion
        #endregion
    }
}
