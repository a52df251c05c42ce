/*
 * Checks local items against the items of a Mogujie shop and records matches by title.
 * CheckItemAndSaveMsg starts a background thread. While the instance's shop cache is null, that
 * thread pages through the shop's off-shelf and then on-shelf items via the SDK, caching each
 * item's code and id against its Base64-encoded title. The same thread then walks the given ids
 * and loads each item from the DAO; when the item's encoded name equals a cached title, it writes
 * the shop code, shop item id and name into the item's Size field. Progress and completion events
 * are raised on the UI thread through ToolServer.InvokeLabel, and StopCheck ends the walk early.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.UploadMoGuJie.IDao;
using Renrafen.Tool.UploadMoGuJie.IService;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.UploadMoGuJie.Service
{
	/// <summary>
	/// 检测商品是否已存在于蘑菇街店铺
	/// </summary>
	public class ItemCheckService:IItemCheckService
	{
        public ItemCheckService(ICommonCheckDao commonCheckDao)
        {
            _commonCheckDao = commonCheckDao;
        }

		/// <summary>
		/// Count of ids processed so far. It is reset by each CheckItemAndSaveMsg call and
		/// incremented under _lockObj after every id, matched or not.
		/// </summary>
		private int _curIndex;
		/// <summary>
		/// Set just before the walk; this is the list CheckFinished receives when the last progress
		/// update completes the run.
		/// </summary>
		private IList<int> _idList;
		/// <summary>
		/// Completion fires once _curIndex reaches this value, which is the length of the id list
		/// being walked.
		/// </summary>
		private int _totalCount;
		/// <summary>
		/// Shop cache keyed "Code;ItemId", with the Base64 of the item title as value. Once filled,
		/// it is kept for later calls on this instance and is never refilled by this class.
		/// </summary>
		private Dictionary<string,string> mgjShopItemIdAndName;
        /// <summary>
        /// 当前店铺下的商品itemid集合
        /// </summary>
        /// <param name="idList">商品id列表</param>
		public void CheckItemAndSaveMsg(IList<int> idList)
        {
            // Reset before the thread starts so that a repeated call counts progress from zero.
            _curIndex = 0;

            // With no ids, CheckFinished is raised at once, no thread is started and no shop data
            // is fetched.
            if (idList == null || idList.Count <= 0)
            {
                FireCheckFinishedSafe(idList);
                return;
            }

            // Every call starts the thread; shop items are fetched there only while the cache is
            // empty.
            try
            {
                var getMGJItemInfoThread = new System.Threading.Thread(GetMogujieShopItemInfo);
                getMGJItemInfoThread.IsBackground = true;
                // The id list is the thread start argument and is cast back in
                // GetMogujieShopItemInfo.
                getMGJItemInfoThread.Start(idList);
            }
            catch (Exception exc)
            {
                Log.WriteLog("下载店铺商品信息异常!" + exc);
            }
        }

        public event ItemCheckProgressChanged ProgressChanged;
        public event ItemCheckFinished CheckFinished;

        /// <summary>
        /// 商品列表查询实体
        /// </summary>
        /// <returns></returns>
        public IList<Sp_item> GetSpItemLst()
        {
            return _commonCheckDao.GetSpItemList();
        }

        /// <summary>
        /// Clearing the flag makes CheckItemList return before its next id. The id in progress
        /// still finishes, and a stopped run never raises CheckFinished.
        /// </summary>
        public void StopCheck()
        {
            _inExc = false;
        }

		/// <summary>
		/// Static, so progress updates are serialized across all instances, not just within one.
		/// </summary>
		private static object _lockObj = new object();
		//逐个检测商品
		private void CheckItemList(object parm)
		{
            try
            {
                var idList = parm as IList<int>;
                // A parameter that is not an IList<int> casts to null and ends the run with
                // CheckFinished.
                if (idList == null || idList.Count <= 0)
                {
                    FireCheckFinishedSafe(idList);
                    return;
                }

                var itemid = 0;
                for (var i = 0; i < idList.Count; i++)
                {
                    // Checked before each id, which is what lets StopCheck interrupt the walk
                    // between items.
                    if (!_inExc)
                    {
                        return;
                    }

                    itemid = idList[i]; //遍历当前店铺下的所有itemid

                    try
                    {
                        //根据itemid 与 spitem的id相等, 获取商品信息
                        var spItem = _commonCheckDao.GetItem(itemid);
                        // Items the DAO does not find, or whose Id is not positive, are skipped
                        // but still counted as progress.
                        if (spItem != null && spItem.Id > 0)
                        {
                            //检查商品是否已存在于蘑菇街店铺
                            var msg = ItemCheckBySpItem(spItem);
                            // Only matched items are written. Unmatched items keep their stored
                            // Size and Modifydate.
                            if (!string.IsNullOrEmpty(msg))
                            {
                                spItem.Modifydate = DateTime.Now;
                                // Size receives "Code;ItemId;Name". For example, shop key
                                // "A01;123" and name "Shirt" give "A01;123;Shirt".
                                spItem.Size = msg;
                                _commonCheckDao.UpdateSpitem(spItem);
                            }
                        }
                    }
                    catch (Exception exc)
                    {
                        Log.WriteLog("检测商品" + itemid + "失败", exc);
                    }

                    // Counting happens even when the item's check threw, so the count still
                    // reaches _totalCount and completion fires.
                    lock (_lockObj)
                    {
                        _curIndex++;
                        FireProgressChangedSafe();
                    }
                }
            }
            catch (Exception exc)
            {
                Log.WriteLog("检测商品失败", exc);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.Abort();
            }
		}

		private void FireProgressChanged()
		{
			if (ProgressChanged != null)
			{
				// With total 10 and index 3, the message reports 10 in all, 3 checked and 7
				// remaining.
				ProgressChanged(_curIndex, "共 " + _totalCount + " 条商品,已检测 " + _curIndex + 
					" 条，剩余 " + (_totalCount - _curIndex) + "条!");
			}
			// Raised from inside the last progress update, so CheckFinished follows the final
			// ProgressChanged.
			if (_curIndex >= _totalCount)
			{
				FireCheckFinishedSafe(_idList);
			}
		}

		private delegate void FireProgressChangedDel();
		private void FireProgressChangedSafe()
		{
			// InvokeRequired is true on the worker thread, so the handlers run on the UI thread
			// through Invoke. Invoke blocks the worker until they return.
			if (ToolServer.InvokeLabel.InvokeRequired)
			{
				FireProgressChangedDel callback = FireProgressChanged;
				ToolServer.InvokeLabel.Invoke(callback);
			}
			else
			{
				FireProgressChanged();
			}
		}

		private void FireCheckFinished(IList<int> itemIdList)
		{
			if (CheckFinished != null)
			{
				CheckFinished(itemIdList);
			}
		}

		private delegate void FireCheckFinishedDel(IList<int> itemIdList);
		private void FireCheckFinishedSafe(IList<int> itemIdList)
		{
			// Same marshalling as for progress, with the id list passed as the Invoke argument.
			if (ToolServer.InvokeLabel.InvokeRequired)
			{
				FireCheckFinishedDel callback = FireCheckFinished;
				ToolServer.InvokeLabel.Invoke(callback,itemIdList);
			}
			else
			{
				FireCheckFinished(itemIdList);
			}
		}

		private readonly ICommonCheckDao _commonCheckDao;
        /// <summary>
        /// 检测存在于蘑菇街店铺商品列表中的同名商品信息,蘑菇街http://api.open.mogujie.com/api/confdoc/detail/684
        /// </summary>
        private string ItemCheckBySpItem(Sp_item spItem)
        {
            var msg = string.Empty;

            // Without a cache (for example, when the shop fetch failed or returned no data), every
            // item yields an empty message and no item is updated.
            if (mgjShopItemIdAndName == null || mgjShopItemIdAndName.Count <= 0)
            {
                return msg;
            }

            try
            {
                if (spItem != null && spItem.Id > 0)
                {
                    // Both sides are encoded with the same Base64.ToBase64, so this amounts to
                    // comparing the item name with the shop titles.
                    var spItemName = Base64.ToBase64(spItem.Name);
                    //检测名称相同的商品,取出其编码与商品id
                    if (mgjShopItemIdAndName.ContainsValue(spItemName))
                    {
                        // ContainsValue only says that a match exists. This loop finds the first
                        // matching entry, in dictionary enumeration order, to get its key.
                        foreach (var key in mgjShopItemIdAndName)
                        {
                            if (key.Value == spItemName)
                            {
                                msg = key.Key + ";" + spItem.Name;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                Log.WriteLog("检测itemId:" + spItem.Id + " 出现异常!" + exc);
            }

            return msg;
        }

        /// <summary>
        /// 获取当前蘑菇街店铺商品
        /// </summary>
        /// <param name="parm">其中idList表示当前sp库中所洗的商品</param>
        private void GetMogujieShopItemInfo(object parm)
        {
            var idList = parm as IList<int>;

            // The whole fetch is skipped once a cache exists. If no page returned data, the cache
            // stays null and the next call fetches again.
            if (mgjShopItemIdAndName == null)
            {
                // The shop id comes from user configuration and is converted with ToInt.
                var shopId = ToolServer.ConfigData.GetUserConfig("AppConfig", "MGJDataHandSet", "GetShopId", "").ToInt();
                try
                {
                    //已下架的商品
                    MGJSDK.Request.Item.ItemOnsaleGetRequest request = new MGJSDK.Request.Item.ItemOnsaleGetRequest();
                    request.IsShelf = 0; //0未上架的;1已上架的
                    request.Page = 1;
                    // This first request uses a page size of 1 only to read Total from the reply.
                    request.PageSize = 1;

                    //蘑菇街api 已下架的
                    var getOnsaleItemsRes = ToolServer.MGJItem.GetOnsaleItem(request, shopId);
                    // Paging proceeds only when the status message equals the fixed text the code
                    // expects; otherwise off-shelf items are skipped entirely.
                    if (getOnsaleItemsRes != null && getOnsaleItemsRes.status != null && getOnsaleItemsRes.status.ErrMsg == "正常")
                    {
                        var total = 0;
                        var pageNum = 0;

                        if (getOnsaleItemsRes.ItemOnsaleGetResult != null)
                        {
                            if (getOnsaleItemsRes.ItemOnsaleGetResult.data != null)
                            {
                                total = getOnsaleItemsRes.ItemOnsaleGetResult.data.Total.ToInt();
                            }
                        }

                        // Rounds up to pages of 30. A total of 65 gives 65 / 30 + 1 = 3 pages, 60
                        // gives 2, and 0 gives none.
                        if (total % 30 == 0)
                        {
                            pageNum = total / 30;
                        }
                        else if (total % 30 > 0)
                        {
                            pageNum = total / 30 + 1;
                        }

                        for (var i = 1; i <= pageNum; i++)
                        {
                            // Pages are numbered from 1 and fetched with size 30, matching the
                            // page count above.
                            request.Page = i;
                            request.PageSize = 30;

                            getOnsaleItemsRes = ToolServer.MGJItem.GetOnsaleItem(request, shopId);
                            if (getOnsaleItemsRes != null && getOnsaleItemsRes.ItemOnsaleGetResult != null && getOnsaleItemsRes.ItemOnsaleGetResult.data != null)
                            {
                                if (mgjShopItemIdAndName == null)
                                {
                                    // Created lazily, so the cache exists only once at least one
                                    // page has returned data.
                                    mgjShopItemIdAndName = new Dictionary<string, string>();
                                }

                                if (getOnsaleItemsRes.ItemOnsaleGetResult.data.ItemsList != null && getOnsaleItemsRes.ItemOnsaleGetResult.data.ItemsList.Count > 0)
                                {
                                    foreach (var itemCode in getOnsaleItemsRes.ItemOnsaleGetResult.data.ItemsList)
                                    {
                                        // Writing by key means a repeated code and id pair keeps
                                        // the last title seen.
                                        mgjShopItemIdAndName[itemCode.Code + ";" + itemCode.ItemId] = Base64.ToBase64(itemCode.Title);
                                    }
                                }
                            }
                        }
                    }

                    //已上架商品
                    request.IsShelf = 1; //已上架
                    // The same request object is reused for on-shelf items, so Page and PageSize
                    // are reset to read the total again.
                    request.Page = 1;
                    request.PageSize = 1;

                    getOnsaleItemsRes = ToolServer.MGJItem.GetOnsaleItem(request, shopId);
                    if (getOnsaleItemsRes != null && getOnsaleItemsRes.status != null && getOnsaleItemsRes.status.ErrMsg == "正常")
                    {
                        var total = 0;
                        var pageNum = 0;

                        if (getOnsaleItemsRes.ItemOnsaleGetResult != null)
                        {
                            if (getOnsaleItemsRes.ItemOnsaleGetResult.data != null)
                            {
                                total = getOnsaleItemsRes.ItemOnsaleGetResult.data.Total.ToInt();
                            }
                        }

                        // Same round-up to pages of 30 as for off-shelf items.
                        if (total % 30 == 0)
                        {
                            pageNum = total / 30;
                        }
                        else if (total % 30 > 0)
                        {
                            pageNum = total / 30 + 1;
                        }

                        for (var i = 1; i <= pageNum; i++)
                        {
                            request.Page = i;
                            request.PageSize = 30;

                            getOnsaleItemsRes = ToolServer.MGJItem.GetOnsaleItem(request, shopId);
                            if (getOnsaleItemsRes != null && getOnsaleItemsRes.ItemOnsaleGetResult != null && getOnsaleItemsRes.ItemOnsaleGetResult.data != null)
                            {
                                if (mgjShopItemIdAndName == null)
                                {
                                    mgjShopItemIdAndName = new Dictionary<string, string>();
                                }

                                if (getOnsaleItemsRes.ItemOnsaleGetResult.data.ItemsList != null && getOnsaleItemsRes.ItemOnsaleGetResult.data.ItemsList.Count > 0)
                                {
                                    foreach (var itemCode in getOnsaleItemsRes.ItemOnsaleGetResult.data.ItemsList)
                                    {
                                        // On-shelf entries overwrite off-shelf ones that have the
                                        // same key.
                                        mgjShopItemIdAndName[itemCode.Code + ";" + itemCode.ItemId] = Base64.ToBase64(itemCode.Title);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception exc)
                {
                    // A failure keeps whatever was cached before it, and the item check below
                    // still runs.
                    Log.WriteLog("获取蘑菇街小店店铺商品信息异常!" + exc);
                }
            }

            _idList = idList;
            _totalCount = idList.Count;
            _inExc = true;
            // Runs on the same background thread, so the walk starts only after both shelf states
            // have been fetched.
            CheckItemList(idList);
        }

		#region Private Fields

        /// <summary>
        /// Run flag, set true just before the walk and cleared by StopCheck.
        /// </summary>
        private bool _inExc;

		#endregion
	}
}
