/*
 * Collects the merchant codes and item names of a Paipai seller's listings into two deduplicating
 * dictionaries, covering the on-sale and in-stock states. DownloadPaipaiItemList first asks
 * GetPageCountForPaipai how many pages each state has. That method sends a one-item query per
 * state and reads CountTotal. The download then walks every page of each state that reported
 * items. All remote calls go through GetSellerSearchItemListResponse, which retries once when a
 * call succeeds but returns no items, and AddToItemListForPaipai merges each page into the output
 * dictionaries. The set and order of states come from ItemStateEnumList, which is rebuilt on every
 * read.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.Service.ToolServer.Paipai;
using Renrafen.ToolBox.Service.Cache;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Service;

namespace Renrafen.ToolBox.Business.Service.ToolServer.Paipai
{
    class PaipaiItemsGetter
    {
        /// <summary>
        /// 拍拍商品状态
        /// </summary>
        private enum PaipaiItemStateEnum
        {
            /// <summary>
            /// 全部商品
            /// </summary>
            None = 0,
            /// <summary>
            /// 出售中
            /// </summary>
            Onsale,
            /// <summary>
            /// 库存中
            /// </summary>
            Instock,
            /// <summary>
            /// 已下架 
            /// </summary>
            RegularShelved,
            /// <summary>
            /// 从未上架
            /// </summary>
            NeverOnShelf,
            /// <summary>
            /// 已售完
            /// </summary>
            SoldOut,
            /// <summary>
            /// 已下架
            /// </summary>
            OffShelf,
            /// <summary>
            /// 定时上架
            /// </summary>
            ForShelved,
            /// <summary>
            /// 违规下架
            /// </summary>
            ViolationOffShelf
        }

        #region inner custom methods

        /// <summary>
        /// 拍拍商品状态
        /// </summary>
        /// <param name="itemState"></param>
        /// <returns></returns>
        private int? GetItemStateForPaipai(PaipaiItemStateEnum itemState)
        {
            // Translates the local enum into the integer state code sent as ItemState. The codes
            // do not follow the enum's declaration order: OffShelf (member value 6) maps to 3,
            // RegularShelved (member value 3) maps to 6, and 4 is never produced.
            switch (itemState)
            {
                case PaipaiItemStateEnum.None:
                    {
                        return 0;
                    }
                case PaipaiItemStateEnum.Onsale:
                    {
                        return 1;
                    }
                case PaipaiItemStateEnum.Instock:
                    {
                        return 2;
                    }
                case PaipaiItemStateEnum.OffShelf:
                    {
                        return 3;
                    }
                case PaipaiItemStateEnum.ForShelved:
                    {
                        return 5;
                    }
                case PaipaiItemStateEnum.RegularShelved:
                    {
                        return 6;
                    }
                case PaipaiItemStateEnum.NeverOnShelf:
                    {
                        return 7;
                    }
                case PaipaiItemStateEnum.SoldOut:
                    {
                        return 8;
                    }
                case PaipaiItemStateEnum.ViolationOffShelf:
                    {
                        return 9;
                    }
                // Reached only for an int cast to the enum that matches no declared member.
                default:
                    {
                        return -1;
                    }
            }
        }

        /// <summary>
        /// 获取拍拍全部状态可用的PageCount
        /// </summary>
        /// <param name="sysShop"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        private Dictionary<PaipaiItemStateEnum, int> GetPageCountForPaipai(Renrafen.ToolBox.DbEntity.Sys_shop sysShop, int pageSize)
        {
            // Holds one page count per state. A state with no items, or whose query came back
            // null, gets no entry, and the downloader reads a missing entry as nothing to fetch.
            Dictionary<PaipaiItemStateEnum, int> pageCountList = new Dictionary<PaipaiItemStateEnum, int>();

            //获取商品列表对象
            Open.Paipai.Request.SellerSearchItemListDTO stateDto = null;
            Open.Paipai.Request.SellerSearchItemListRequest request = null;
            Open.Paipai.Response.SellerSearchItemListResponse response = null;
            foreach (PaipaiItemStateEnum itemState in ItemStateEnumList)
            {
                if (itemState == PaipaiItemStateEnum.None)
                {
                    continue;
                }

                stateDto = new Open.Paipai.Request.SellerSearchItemListDTO();
                stateDto.PageIndex = 1; //第一页
                // Only CountTotal is read from this response, so one item per page is enough for
                // the probe.
                stateDto.PageSize = 1;//每页1个商品，查询结果会在countTotal返回符合条件的总个数
                // The same state code is used later for the page requests, so the count and the
                // pages refer to the same filter.
                stateDto.ItemState = GetItemStateForPaipai(itemState);
                stateDto.SellerUin = DataConvert.ToLong(sysShop.Username);
                request = new Open.Paipai.Request.SellerSearchItemListRequest(stateDto);
                response = GetSellerSearchItemListResponse(request, sysShop);
                //response查询出错或者response为空都不处理
                if (response == null)
                {
                    continue;
                }

                // Pages are computed with the caller's page size, rounding up: CountTotal 95 with
                // pageSize 40 gives 95/40 = 2.375, so 3 pages; a CountTotal of 0 adds no entry.
                if (!pageCountList.ContainsKey(itemState) && response.CountTotal > 0)
                {
                    pageCountList[itemState] = DataConvert.ToInt(Math.Ceiling(response.CountTotal * 1.0 / pageSize));
                }
            }
            return pageCountList;
        }

        /// <summary>
        /// 更新商品列表(拍拍)――全量更新
        /// </summary>
        /// <param name="sysShop"></param>
        public void DownloadPaipaiItemList(Renrafen.ToolBox.DbEntity.Sys_shop sysShop, out Dictionary<string, string> dicItemCode, out Dictionary<string, string> dicItemName)
        {
            // Both outputs are assigned before the null check, so a caller always receives empty
            // dictionaries rather than nothing when the shop is null.
            dicItemCode = new Dictionary<string, string>();
            dicItemName = new Dictionary<string, string>();

            if (sysShop == null)
            {
                return;
            }

            // The same value feeds both the page-count probe and the page requests, so the
            // computed page count lines up with the pages actually fetched.
            int pageSize = 40;//设置每页40个商品，节约接口调用时间

            //预处理获取各个状态已经找出对应的pageCount
            Dictionary<PaipaiItemStateEnum, int> pageCountList = GetPageCountForPaipai(sysShop, pageSize);

            //获取商品列表对象
            Open.Paipai.Request.SellerSearchItemListDTO stateDto = null;
            Open.Paipai.Request.SellerSearchItemListRequest request = null;
            Open.Paipai.Response.SellerSearchItemListResponse response = null;
            // States are visited in ItemStateEnumList order, so on-sale items are merged before
            // in-stock ones and win when both share a code or name.
            foreach (PaipaiItemStateEnum itemState in ItemStateEnumList)
            {
                //此状态已经没有商品，直接查询下个状态
                if (!pageCountList.ContainsKey(itemState))
                {
                    continue;
                }

                // Pages are 1-based and run up to the count found by the probe, e.g. 1, 2 and 3
                // for 95 items.
                for (int i = 1; i <= pageCountList[itemState]; i++)
                {
                    stateDto = new Open.Paipai.Request.SellerSearchItemListDTO();
                    stateDto.PageIndex = i;
                    stateDto.PageSize = pageSize;//每页40个商品，查询结果会在countTotal返回符合条件的总个数
                    stateDto.ItemState = GetItemStateForPaipai(itemState);
                    stateDto.SellerUin = DataConvert.ToLong(sysShop.Username);
                    request = new Open.Paipai.Request.SellerSearchItemListRequest(stateDto);
                    response = GetSellerSearchItemListResponse(request, sysShop);
                    //response查询出错或者response为空都不处理
                    if (response == null || response.ItemList == null || response.ItemList.Count == 0)
                    {
                        continue;
                    }

                    // Both dictionaries accumulate across every page and state of this call.
                    AddToItemListForPaipai(response.ItemList, ref dicItemCode, ref dicItemName);
                }
            }
        }

        /// <summary>
        /// (线下->平台时检索的商品状态)
        /// </summary>
        private IList<PaipaiItemStateEnum> ItemStateEnumList
        {
            get
            {
                // A new list is built on each access with only Onsale and Instock, in that order,
                // so the queries here cover just those two states.
                IList<PaipaiItemStateEnum> itemStateEnumList = new List<PaipaiItemStateEnum>();
                //在售
                itemStateEnumList.Add(PaipaiItemStateEnum.Onsale);
                //库存
                itemStateEnumList.Add(PaipaiItemStateEnum.Instock);

                return itemStateEnumList;
            }
        }

        /// <summary>
                /// 获取拍拍全部状态可用的PageCount
                /// </summary>
                /// <param name="sysShop"></param>
                /// <param name="totalCount"></param>
                /// <returns></returns>
        private Dictionary<PaipaiItemStateEnum, int> GetPageCountForPaipai(Renrafen.ToolBox.DbEntity.Sys_shop sysShop, ref long totalCount)
        {
            // Same probe as the overload above, but it also adds each state's CountTotal onto the
            // caller's totalCount, which is added to rather than reset, and it always computes
            // pages at 40 items per page.
            Dictionary<PaipaiItemStateEnum, int> pageCountList = new Dictionary<PaipaiItemStateEnum, int>();

            //获取商品列表对象
            Open.Paipai.Request.SellerSearchItemListDTO stateDto = null;
            Open.Paipai.Request.SellerSearchItemListRequest request = null;
            Open.Paipai.Response.SellerSearchItemListResponse response = null;
            foreach (PaipaiItemStateEnum itemState in ItemStateEnumList)
            {
                if (itemState == PaipaiItemStateEnum.None)
                {
                    continue;
                }

                stateDto = new Open.Paipai.Request.SellerSearchItemListDTO();
                stateDto.PageIndex = 1; //第一页
                stateDto.PageSize = 1;//每页1个商品，查询结果会在countTotal返回符合条件的总个数
                stateDto.ItemState = GetItemStateForPaipai(itemState);
                stateDto.SellerUin = DataConvert.ToLong(sysShop.Username);
                request = new Open.Paipai.Request.SellerSearchItemListRequest(stateDto);
                response = GetSellerSearchItemListResponse(request, sysShop);
                //response查询出错或者response为空都不处理
                if (response == null)
                {
                    continue;
                }
                
                // Counts from all queried states are summed here, e.g. 95 on sale plus 12 in stock
                // adds 107 to totalCount.
                totalCount += response.CountTotal;
                if (!pageCountList.ContainsKey(itemState) && response.CountTotal > 0)
                {
                    // With the fixed page size of 40, 95 items gives 95/40 = 2.375, rounded up to
                    // 3 pages.
                    pageCountList[itemState] = DataConvert.ToInt(Math.Ceiling(response.CountTotal * 1.0 / 40));
                }
            }
            return pageCountList;
        }

        /// <summary>
        /// 获取拍拍商品列表查询结果集
        /// </summary>
        /// <param name="request"></param>
        /// <param name="sysShop"></param>
        /// <returns></returns>
        private Open.Paipai.Response.SellerSearchItemListResponse GetSellerSearchItemListResponse(Open.Paipai.Request.SellerSearchItemListRequest request, Renrafen.ToolBox.DbEntity.Sys_shop sysShop)
        {
            var itemBrowser = new Open.Paipai.Business.Item();

            // The token is fetched once and reused for both attempts.
            var paipaiToken = Renrafen.ToolBox.Service.ToolServer.Paipai.PaiPaiTokenGetter.GetPaiPaiToken(sysShop);

            Open.Paipai.Response.SellerSearchItemListResponse response = null;
            int tryNum = 0;
            // Runs at most twice; tryNum reads 1 on the first pass and 2 on the second when it is
            // logged.
            while (tryNum++ < 2)
            {
                response = itemBrowser.GetSellerSearchItemList(request, paipaiToken);

                if (response == null || response.ItemList == null || response.ItemList.Count == 0)
                {
                    if (response == null)
                    {
                        // A null response is logged and returned at once, without a second
                        // attempt.
                        Log.WriteLog("拍拍查询状态为" + request.DTO.ItemState + "的第" + request.DTO.PageIndex + "页商品列表时出现异常，接口返回了空引用");
                    }
                    else if (response.IsError)
                    {
                        Log.WriteLog("拍拍查询商品列表接口异常" + tryNum + "次。" + response.ErrMsg);
                    }
                    else
                    {
                        // A call without error that returned no items is retried once. After two
                        // such results the loop ends and the last, empty response is returned
                        // below, so a state with no items costs two calls.
                        continue;
                    }
                }
                else if (response.IsError)
                {
                    // Error responses are logged and still returned to the caller, not replaced by
                    // null.
                    Log.WriteLog("拍拍查询商品列表接口异常" + tryNum + "次。" + response.ErrMsg);
                }
                return response;
            }

            return response;
        }

        /// <summary>
        /// 把拍拍商品加入到商品列表中
        /// </summary>
        private void AddToItemListForPaipai(List<Open.Paipai.Response.Item> list, ref Dictionary<string, string> dicItemCode, ref Dictionary<string, string> dicItemName)
        {
            // The membership test uses the untrimmed value but the stored key is trimmed, and the
            // item object itself is changed. Indexer assignment lets " A1" and "A1" both end up as
            // the single key "A1" without throwing.
            foreach (Open.Paipai.Response.Item paipaiItem in list)
            {
                if (!string.IsNullOrEmpty(paipaiItem.ItemLocalCode) && !dicItemCode.ContainsKey(paipaiItem.ItemLocalCode))
                {
                    paipaiItem.ItemLocalCode = paipaiItem.ItemLocalCode.Trim();
                    dicItemCode[paipaiItem.ItemLocalCode] = paipaiItem.ItemLocalCode;
                }
                if (!string.IsNullOrEmpty(paipaiItem.ItemName) && !dicItemName.ContainsKey(paipaiItem.ItemName))
                {
                    paipaiItem.ItemName = paipaiItem.ItemName.Trim();
                    dicItemName[paipaiItem.ItemName] = paipaiItem.ItemName;
                }
            }
        }
        #endregion
    }
}
