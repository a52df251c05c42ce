/*
 * Presents the items fetched by the snatch tool and moves the user on to the next step. On start
 * it records the batch-fetch step, reads the user's "exclude history" setting and shows the stored
 * items, optionally hiding any whose name or online key already appears in history data. Keyword
 * filtering, deleting, exporting, restarting and going back all work on the same item storage. The
 * sub-presenters they use are created lazily and given the tool code. Each navigation method hands
 * control to another presenter and then drops its view reference, so it ends this presenter's use
 * of the view.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.Snatch.IView;
using Renrafen.Tool.Snatch.IPresenter;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.Snatch.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.ComModule.ItemFilter.IPresenter;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.Snatch.Presenter
{
    /// <summary>
    /// Holds the item, waiting-download, operation and common services, all stamped with the same
    /// tool code in the constructor, and registers itself as its view's presenter.
    /// </summary>
    public class ShowDownloadItemsPresenter : IShowDownloadItemsPresenter, IPresenterBase
    {
        public IShowDownloadItemsView _showDownloadItemsView;
        public ISpItemService _spItemService;
        private IOperateService _operateService;
        public ISpWaitDownloadItemService _spWaitDownloadItemService;

        public ICommonService _commonService;
        public ShowDownloadItemsPresenter(IShowDownloadItemsView showDownLoadItemView, ISpItemService spItemService,
            ISpWaitDownloadItemService spWaitDownloadItemService,
            IOperateService operateService,
            ICommonService commonService)
        {
            _commonService = commonService;
            _commonService.ToolCode = CommonData.ToolCode;
            _operateService = operateService;
            _operateService.ToolCode = CommonData.ToolCode;
            _showDownloadItemsView = showDownLoadItemView;
            // The view is given this presenter before the item services are set, so nothing in the
            // view may call back into it during this assignment.
            _showDownloadItemsView.Presenter = this;
            _spItemService = spItemService;
            _spItemService.ToolCode = CommonData.ToolCode;

            _spWaitDownloadItemService = spWaitDownloadItemService;
            _spWaitDownloadItemService.ToolCode = CommonData.ToolCode;
        }

        #region IPresenter成员        
        private IChooseItemPresenter _chooseItemPresenter;
        public IChooseItemPresenter ChooseItemPresenter
        {

            // Created on first use through ObjectGetter. Unlike the other lazy getters, no
            // ToolCode is assigned to this presenter here.
            get
            {
                if (_chooseItemPresenter == null)
                {
                    _chooseItemPresenter = ObjectGetter.GetPresenter<IChooseItemPresenter>();
                }
                return _chooseItemPresenter;
            }
            // A presenter injected through this setter skips ObjectGetter and keeps whatever
            // ToolCode it already has; the same holds for the other setters below.
            set
            {
                _chooseItemPresenter = value;
            }
        }


        private IExportPresenter _exportPresenter;
        public IExportPresenter ExportPresenter
        {
            
            // Built on first access and given the tool code once; later reads return the same
            // instance.
            get 
            {
                if (_exportPresenter == null)
                {
                    _exportPresenter = ObjectGetter.GetPresenter<IExportPresenter>();
                    _exportPresenter.ToolCode = CommonData.ToolCode;
                }
                return _exportPresenter; 
            }
            set
            {
                _exportPresenter = value;
            }
        }

        private IChooseShopPresenter _chooseShopPresenter;

       public  IChooseShopPresenter ChooseShopPresenter
        {
            get {
                if (_chooseShopPresenter == null)
                {
                    _chooseShopPresenter = ObjectGetter.GetPresenter<IChooseShopPresenter>();
                    _chooseShopPresenter.ToolCode = CommonData.ToolCode;
                }
                return _chooseShopPresenter; 
            }
            set { _chooseShopPresenter = value; }
        }

        private ITryUsePresenter _tryUsePresenter;
        public ITryUsePresenter TryUsePresenter
        {
            get {
                if (_tryUsePresenter == null)
                {
                    _tryUsePresenter = ObjectGetter.GetPresenter<ITryUsePresenter>();
                    _tryUsePresenter.ToolCode = CommonData.ToolCode;
                }
                return _tryUsePresenter; 
            }
            set { _tryUsePresenter = value; }
        }

        private ISetKeyWordFilterItemPresenter _setKeyWordFilterItemPresenter;
        public ISetKeyWordFilterItemPresenter SetKeyWordFilterItemPresenter
        {
            get {
                if (_setKeyWordFilterItemPresenter == null)
                {
                    _setKeyWordFilterItemPresenter = ObjectGetter.GetPresenter<ISetKeyWordFilterItemPresenter>();
                    _setKeyWordFilterItemPresenter.ToolCode = CommonData.ToolCode;
                }
                return _setKeyWordFilterItemPresenter; 
            }
            set { _setKeyWordFilterItemPresenter = value; }
        }

  
        /// <summary>
        /// Limit used by OnNext when the service is not ordered: with 5, a selection of 6 or more
        /// items triggers the try-use check, while 5 or fewer pass.
        /// </summary>
        private int _maxNum = 5;//最大免费抓取数量
        public void Start(string downloadMsg)
        {
            // If there is a last recorded step, it is re-added with its option set to batch fetch.
            // With no previous step, nothing is recorded.
            Renrafen.Tool.ComModule.CommOperate.DbEntity.OperationData operationData = _operateService.GetLastStep();
            if (operationData != null)
            {
                operationData.Option = (int)SysEnumSnatch.BatchGetItem;
                _operateService.AddStep(operationData);
            }

            // The setting defaults to "false" when absent. An empty value also leaves isEx false,
            // because DataConvert is only called on a non-empty string.
            string isExcludeHistoryData = ToolServer.ConfigData.GetUserConfig("AppConfig", "IsExcludeHistoryData", CommonData.ToolCode, "false");
            bool isEx = false;

            if (!string.IsNullOrEmpty(isExcludeHistoryData))
            {
                isEx = DataConvert.ToBoolean(isExcludeHistoryData);
            }
         
            OnShowSpItemList(isEx, downloadMsg);
        }

        /// <summary>
        /// 根据历史数据获取新的商品列表
        /// </summary>
        /// <param name="itemList"></param>
        /// <returns></returns>
        private List<Sp_item> GetNewSpItemListByHistoryData(IList<Sp_item> itemList)
        {
            // An item is kept only if both checks pass. With a history online key "k1", an item
            // with key "k1" is dropped even if its name is new. An item with an empty name and an
            // empty key is always kept.
            List<Sp_item> newList = new List<Sp_item>();

            // Names and online keys are gathered into two separate lists, so a match on either
            // field is enough to hide an item.
            IList<Historydata> historydataList = _commonService.GetAllHistoryData();

            List<string> onlineKeyList = new List<string>();
            List<string> itemNameList = new List<string>();

            if (historydataList != null && historydataList.Count > 0)
            {
                foreach (Historydata historyData in historydataList)
                {
                    if (!string.IsNullOrEmpty(historyData.Itemname))
                    {
                        itemNameList.Add(historyData.Itemname);
                    }

                    if (!string.IsNullOrEmpty(historyData.Onlinekey))
                    {
                        onlineKeyList.Add(historyData.Onlinekey);
                    }
                }
            }

            if (itemList != null && itemList.Count >= 0)
            {
                foreach (Sp_item spItem in itemList)
                {
                    // List.Contains is a linear scan, so the cost grows with item count times
                    // history size.
                    if (string.IsNullOrEmpty(spItem.Name) || !itemNameList.Contains(spItem.Name))
                    {
                        if (string.IsNullOrEmpty(spItem.Onlinekey) || !onlineKeyList.Contains(spItem.Onlinekey))
                        {
                            newList.Add(spItem);
                        }
                    }
                }
            }
            return newList;
        }

        /// <summary>
        /// 进行下一步操作
        /// </summary>
        /// <returns></returns>
        public bool OnNext(IList<Sp_item> itemList)
        {
            // A null or empty selection returns false without touching storage or moving to the
            // next step.
            if (itemList == null || itemList.Count == 0)
            {
                return false;
            }
         
            // Only an unordered service with more than _maxNum items reaches the try-use check.
            // The method stops only when IsShowTryUse returns true; otherwise it continues
            // normally.
            if (!ToolServer.RenrafenData.ServiceIsOrder(CommonData.ToolCode) && itemList.Count > _maxNum)
            {
                bool isTryUse = TryUsePresenter.IsShowTryUse();
                if (isTryUse)
                {
                    return false;
                }
            }
            // The ids of the chosen items are passed to UpdateElseItems before the shop-choosing
            // step begins.
            IList<int> itemIdList = new List<int>();
            foreach (Sp_item spItem in itemList)
            {
                itemIdList.Add(spItem.Id);
            }
            if (itemIdList != null && itemIdList.Count > 0)
            {
                _spItemService.UpdateElseItems(itemIdList);
            }
            
            ChooseShopPresenter.Start();
            // From here on this presenter has no view, so view-using methods such as CapFilter or
            // OnShowSpItemList cannot run on it again.
            _showDownloadItemsView = null;
            return true;
        }

        //删除商品
        public void DeleteItem(int itemId)
        {
            // The waiting-download entry is removed by online key before the item itself. An id
            // that resolves to no item changes nothing.
            Sp_item item = _spItemService.GetSpItemById(itemId);
            if (item != null)
            {
                if (!string.IsNullOrEmpty(item.Onlinekey))
                {
                    _spWaitDownloadItemService.Delete(item.Onlinekey);
                }
                _spItemService.DeleteItem(itemId);
            }
            
        }

        //重新抓取
        public void OnRestart()
        {
            // Clears every stored item before handing back to item selection, so the next fetch
            // starts from empty storage.
            _spItemService.ClearAll();
            this.ChooseItemPresenter.Start();
            _showDownloadItemsView = null;
        }

        /// <summary>
        /// 导出到EXCEL
        /// </summary>
        /// <param name="sysEnum"></param>
        /// <param name="itemList"></param>
        public void OnExportItem(Renrafen.Tool.ComModule.CommOperate.ViewEntity.SysEnumSnatch sysEnum, IList<Sp_item> itemList)
        {
            // Delegates to the lazily created export presenter, which already carries the tool
            // code.
            ExportPresenter.InitExport(sysEnum, itemList);
        }
        System.Windows.Forms.UserControl IShowDownloadItemsPresenter.ShowDownloadItemsView
        {
            get
            {
                // The as cast yields null if the view is not a UserControl, or once a navigation
                // method has released the view.
                return this._showDownloadItemsView as System.Windows.Forms.UserControl;
            }
        }

        #endregion

        //设置关键字过滤
        public void CapFilter(bool isExcludeHistoryData,IList<Sp_item> spItemList)
        {
            // sysId ends up as the first non-zero Sysid in the list. With Sysids 0, 3, 7 it
            // becomes 3; if all are 0 it stays 0.
            int sysId = 0;
            IList<int> itemIdList = new List<int>();
            IList<int> deleteIdList = new List<int>();
            // Any exception, including one from a null spItemList, is logged and swallowed, so the
            // caller gets no signal and the view may stay as it was.
            try
            {
                // An empty list shows nothing and sends no message to the view.
                if (spItemList.Count > 0)
                {
                    foreach (Sp_item sp in spItemList)
                    {
                        if (sysId == 0)
                        {
                            sysId = sp.Sysid;
                        }
                        itemIdList.Add(sp.Id);
                    }
                    // The keyword filter returns the ids to remove. Those items are deleted from
                    // both the waiting-download and item storage before the view is refreshed.
                    deleteIdList = SetKeyWordFilterItemPresenter.StartFilter(sysId, itemIdList);
                    if (deleteIdList != null && deleteIdList.Count > 0)
                    {
                        DeleteFilterItems(deleteIdList);                      
                    }
                    int failCount = 0;
                    // The view is refilled from storage rather than from spItemList, so the items
                    // just deleted no longer appear; history matches stay hidden when asked.
                    IList<Sp_item> showList = _spItemService.GetList();
                    if (isExcludeHistoryData)
                    {
                        showList = GetNewSpItemListByHistoryData(showList);
                    }
                    // failCount is always 0 here, so the success count is simply the number of
                    // items shown.
                    int successCount = showList.Count - failCount;
                    string srcItemMsg = "成功抓取商品" + successCount + "条，失败" + failCount + "条。";
                    _showDownloadItemsView.ShowItem(srcItemMsg, showList, isExcludeHistoryData);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("处理智能过滤出现异常！" + ex);
            }           
        }
        //自动进行智能过滤
        public IList<Sp_item> AutomaticCapFilter(IList<Sp_item> spItemList, bool isExcludeHistoryData, out bool isNotNextResult)
        {
            // isNotNextResult stays true unless the filter actually deletes something. The caller
            // can use it to tell filtered and unfiltered runs apart.
            isNotNextResult = true;
           IList<Sp_item> newItemList=new List<Sp_item>();
            // Empty input returns null rather than the list. This check sits outside the try
            // block.
            if (spItemList.Count <= 0)
            {
                return null;
            }
            IList<int> itemIdList = new List<int>();
            IList<int> deleteIdList = new List<int>();
           
            try
            {
                if (spItemList.Count > 0)
                {
                    int sysId=0;
                    foreach (Sp_item sp in spItemList)
                    {
                        if (sysId == 0)
                        {
                            sysId = sp.Sysid;
                        }
                        itemIdList.Add(sp.Id);
                    }
                    deleteIdList = SetKeyWordFilterItemPresenter.AutomaticFilterStart(sysId, itemIdList);
                    if (deleteIdList != null && deleteIdList.Count > 0)
                    {
                        // Survivors are taken from the input list, not from storage. For example,
                        // input ids 1, 2, 3 with 2 deleted return items 1 and 3, and the message
                        // counts 2.
                        DeleteFilterItems(deleteIdList);
                        foreach (Sp_item item in spItemList)
                        {
                            if (!deleteIdList.Contains(item.Id))
                            {
                                newItemList.Add(item);
                            }
                        }
                        isNotNextResult = false;
                        // The view gets the full stored list and the exclude flag as given; the
                        // history filter is not applied here.
                        _showDownloadItemsView.ShowItem("成功抓取商品" + newItemList.Count + "条，失败0条。", _spItemService.GetList(), isExcludeHistoryData);
                        return newItemList;
                    }
                }
            
            }
            catch (Exception ex)
            {
                Log.WriteLog("自动智能过滤出现异常！" + ex);
            }
            // Reached when nothing was deleted or an exception was logged. The input list is
            // returned unchanged and isNotNextResult is still true.
            return spItemList;
        }

        //返回到一步，即重新输入商品链接地址
        public void OnBeforeStep()
        {
            // Waiting items are read for the current login user only, then passed back so the
            // link-entry step can be refilled.
            IList<Sp_waitDownloadItem> waidList = _spWaitDownloadItemService.GetList(CurrentLoginUser.UserName);
            this.ChooseItemPresenter.OnReturn(waidList);
            _showDownloadItemsView = null;
        }

        public void OnClearHistoryData()
        {
            // History data is cleared through the common service. The list now on screen is not
            // refreshed by this call.
            _commonService.ClearHistoryData();
        }

        /// <summary>
        /// 判断是否需要展示所有商品（本地数据库存在的商品和符合抓取条件但在历史数据库中不存在的商品）
        /// </summary>
        public void OnShowSpItemList(bool isExcludeHistoryData,string downloadMsg)
        {  
            // All stored items are read. When none exist, the caller's message is replaced by a
            // not-downloaded message and an empty (or null) list is still shown.
            IList<Sp_item> spItemList = _spItemService.GetList();

            if (spItemList == null || spItemList.Count == 0)
            {
                downloadMsg = "您抓取的商品没有下载成功";
            }

            // With the flag off, every stored item is shown. With it on, items matching history by
            // name or online key are hidden.
            if (!isExcludeHistoryData)
            {
                _showDownloadItemsView.ShowItem(downloadMsg, spItemList,isExcludeHistoryData);
            }
            else
            {
                List<Sp_item> newItemList = GetNewSpItemListByHistoryData(spItemList);
                _showDownloadItemsView.ShowItem(downloadMsg, newItemList, isExcludeHistoryData);
            }                    
        }

        //用户选择智能过滤后，将被过滤的商品删除掉
        private void DeleteFilterItems(IList<int> itemIds)
        {
            // Online keys are read from the stored items before those items are deleted, since the
            // keys come from the items. Ids that no longer resolve, or have no key, add no key.
            IList<string> onlineKeyList = new List<string>();
            Sp_item sp;
            foreach (int itemId in itemIds)
            {
                sp = _spItemService.GetSpItemById(itemId);
                if (sp != null && !string.IsNullOrEmpty(sp.Onlinekey))
                {
                    onlineKeyList.Add(sp.Onlinekey);
                }
            }
            // Waiting-download entries are removed by key first, then all given item ids are
            // deleted, including ids that contributed no key.
            _spWaitDownloadItemService.DeleteDownloadItems(onlineKeyList);
            _spItemService.DeleteItemList(itemIds);
        }
    }
}
