/*
 * Collects the distinct outer ids and titles of a Taobao shop's items into two dictionaries that
 * act as sets. It first probes each queried state with a one-item request to learn the total, and
 * turns that total into a page count. It then pages through the on-sale or inventory API at 200
 * items per page and merges every returned page. API failures are logged by the two response
 * helpers and leave out pages or states, so the result can be partial instead of raising an
 * exception.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Service.ToolServer.Taobao;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IDao.ToolServer;
using Renrafen.ToolBox.DbEntity;
using Top.Api.Request;
using Top.Api.Response;
using System.Web;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Service.Cache;
using System.Windows.Forms;
using Renrafen.ToolBox.Tool;

namespace Renrafen.ToolBox.Business.Service.ToolServer.Taobao
{
    /// <summary>
    /// 淘宝在售及库存商品查询
    /// </summary>
    class TaobaoItemsGetter
    {        
        /// <summary>
        /// Only the states listed by ItemStateEnumList are ever queried; any state other than
        /// Onsale that reached the loops below would go through the inventory request.
        /// </summary>
        enum ItemStateEnum
        {
            None = 0,
            Onsale = 1,      //出售中        
            Instock = 2,     //仓库中
            RegularShelved = 3,//在售定时上架
            NeverOnShelf= 4,   //从未上架
            SoldOut=5,         //已售完
            OffShelf=6,         //已下架
            ForShelved=7,       //待上架
            ViolationOffShelf=8 //违规下架
        }
        /// <summary>
        /// 获取淘宝平台商品编码列的下载商品列表,查询时针对每一种商品的状态都进行查询
        /// </summary>
        /// <param name="sysShop">店铺</param>
        /// <param name="dicItemCode">商品编号列表</param>
        /// <param name="dicItemName">商品名称列表</param>
        public void DownloadTaobaoItemList(Sys_shop sysShop, out Dictionary<string, string> dicItemCode, out Dictionary<string, string> dicItemName)
        {
            // Both dictionaries are created before the null check so the out parameters are always
            // assigned; a null shop yields two empty dictionaries.
            dicItemCode = new Dictionary<string, string>();//商品编号      
            dicItemName = new Dictionary<string, string>();//商品名称           
            if (sysShop == null)
            {
                return;
            }
            // The same page size is passed to the page-count probe, so the computed page count
            // matches the pages requested below.
            int pageSize = 200;
            // A state is missing from this map when its probe response was null or its total was
            // zero, and the loop then skips it.
            Dictionary<ItemStateEnum, int> dicPageCount = GetPageCountForTaobao(sysShop, pageSize);

            foreach (ItemStateEnum sate in this.ItemStateEnumList)
            {
                if (sate == ItemStateEnum.None)
                {
                    continue;
                }
                if (!dicPageCount.ContainsKey(sate))
                {
                    continue;
                }
                // Onsale uses the on-sale items API; every other state falls to the inventory API.
                if (sate == ItemStateEnum.Onsale)
                {
                    for (int i = 1; i <= dicPageCount[sate]; i++)
                    {
                        ItemsOnsaleGetRequest req = new ItemsOnsaleGetRequest();
                        req.Fields = "num_iid,title,outer_id";
                        req.PageNo = i;
                        req.PageSize = pageSize;
                        var rsp = GetItemsOnsaleGetResponse(req, sysShop);
                        // A null or empty page is skipped and the next page is still requested, so
                        // one failed page loses only its own items.
                        if (rsp == null || rsp.Items == null || rsp.Items.Count == 0)
                        {
                            continue;
                        }
                        AddToItemListForTaobao(rsp.Items, ref dicItemCode, ref dicItemName);
                    }
                }
                else
                {
                    for (int i = 1; i <= dicPageCount[sate]; i++)
                    {
                        ItemsInventoryGetRequest req = new ItemsInventoryGetRequest();
                        req.Fields = "num_iid,title,outer_id";
                        req.PageNo = i;
                        req.PageSize = pageSize;
                        var rsp = GetItemsInventoryGetResponse(req, sysShop);
                        if (rsp == null || rsp.Items == null || rsp.Items.Count == 0)
                        {
                            continue;
                        }
                        AddToItemListForTaobao(rsp.Items, ref dicItemCode, ref dicItemName);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a new list on every access; its order (Onsale, then Instock) sets the order of
        /// both the probes and the downloads.
        /// </summary>
        private IList<ItemStateEnum> ItemStateEnumList
        {
            get
            {
                IList<ItemStateEnum> itemStateList = new List<ItemStateEnum>();
                itemStateList.Add(ItemStateEnum.Onsale);//出售中
                itemStateList.Add(ItemStateEnum.Instock);//仓库中
                return itemStateList;
            }
        }

        /// <summary>
        /// Sends one request per state with page size 1 and reads only TotalResults; for example,
        /// 450 items with a page size of 200 gives Math.Ceiling(2.25) = 3 pages.
        /// </summary>
        private Dictionary<ItemStateEnum, int> GetPageCountForTaobao(Sys_shop sysShop, int pageSize)
        {
            Dictionary<ItemStateEnum, int> dicPageCount = new Dictionary<ItemStateEnum, int>();
            foreach (ItemStateEnum sate in this.ItemStateEnumList)
            {
                if (sate == ItemStateEnum.None)
                {
                    continue;
                }
                if (sate == ItemStateEnum.Onsale)
                {
                    ItemsOnsaleGetRequest req = new ItemsOnsaleGetRequest();
                    req.Fields = "title";
                    req.PageNo = 1;
                    req.PageSize = 1;
                    var rsp = GetItemsOnsaleGetResponse(req, sysShop);
                    if (rsp == null)
                    {
                        continue;
                    }
                    if (!dicPageCount.ContainsKey(sate))
                    {
                        if (rsp.TotalResults > 0)
                        {
                            dicPageCount[sate] = DataConvert.ToInt(Math.Ceiling(rsp.TotalResults / (pageSize * 1.0)));
                        }
                    }
                }
                else
                {
                    ItemsInventoryGetRequest req = new ItemsInventoryGetRequest();
                    req.Fields = "title";
                    req.PageNo = 1;
                    req.PageSize = 1;
                    var rsp = GetItemsInventoryGetResponse(req, sysShop);
                    if (rsp == null)
                    {
                        continue;
                    }
                    if (!dicPageCount.ContainsKey(sate))
                    {
                        if (rsp.TotalResults > 0)
                        {
                            dicPageCount[sate] = DataConvert.ToInt(Math.Ceiling(rsp.TotalResults / (pageSize * 1.0)));
                        }
                    }
                }
            }
            return dicPageCount;
        }

        /// <summary>
        /// Gets the shop's client from the factory and runs the request with retry; an error
        /// response is logged with its message but still returned, so callers judge it by its
        /// contents.
        /// </summary>
        private ItemsOnsaleGetResponse GetItemsOnsaleGetResponse(ItemsOnsaleGetRequest onsaleRequest, Sys_shop sysShop)
        {
            DefaultTopClientExtend client =  DefaultTopClientExtendFactory.GetTopClient(sysShop.Id, false);
            var rsp = client.ExecuteWithRetry<ItemsOnsaleGetResponse>(onsaleRequest);
            if (rsp.IsError)
            {
                Log.WriteLog("淘宝查询在售商品列表接口异常" + rsp.ErrMsg);
            }
            return rsp;
        }
        private ItemsInventoryGetResponse GetItemsInventoryGetResponse(ItemsInventoryGetRequest inventoryRequest, Sys_shop sysShop)
        {
            DefaultTopClientExtend client = DefaultTopClientExtendFactory.GetTopClient(sysShop.Id, false);
            var rsp = client.ExecuteWithRetry<ItemsInventoryGetResponse>(inventoryRequest);
            if (rsp.IsError)
            {
                Log.WriteLog("淘宝查询库存商品列表接口异常" + rsp.ErrMsg);
            }
            return rsp;
        }
        /// <summary>
        /// 将得到的下载列表加入到指定的下载列表
        /// </summary>
        /// <param name="list"></param>
        /// <param name="dicItemCode"></param>
        /// <param name="dicItemName"></param>
        private void AddToItemListForTaobao(List<Top.Api.Domain.Item> list, ref Dictionary<string, string> dicItemCode, ref Dictionary<string, string> dicItemName)
        {
            // Keys and values are the same string, so each dictionary works as a set, and null or
            // empty values are skipped. The duplicate check uses the raw value while the stored
            // key is trimmed, and the trim is also written back onto the item: " A1 " is checked
            // as " A1 " and stored as "A1".
            foreach (var item in list)
            {
                if (!string.IsNullOrEmpty(item.OuterId) && !dicItemCode.ContainsKey(item.OuterId))
                {
                    item.OuterId = item.OuterId.Trim();
                    dicItemCode[item.OuterId] = item.OuterId;
                }
                if (!string.IsNullOrEmpty(item.Title) && !dicItemName.ContainsKey(item.Title))
                {
                    item.Title = item.Title.Trim();
                    dicItemName[item.Title] = item.Title;
                }
            }
        }
    }
}
