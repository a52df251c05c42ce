/*
 * Presenter for the step that shows downloaded items. Start records the step, reads the user's
 * exclude-history setting and shows the stored items, optionally dropping those already present in
 * history data. Keyword filtering in CapFilter and AutomaticCapFilter gets item ids from the
 * filter presenter, deletes them from both the stored items and the waiting-download records, then
 * refreshes the view. Related presenters for choosing items, export, choosing a shop, trial use,
 * keyword filtering and data settings are created through ObjectGetter on first use. OnRestart and
 * OnBeforeStep hand control back to the choose-item step and drop the view reference, so
 * view-showing methods are not meant to run on this instance afterwards.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.Tool.UploadMoGuJie.IService;
using Renrafen.Tool.UploadMoGuJie.IView;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Download;
using Renrafen.Tool.ComModule.TransSort;
using Renrafen.Tool.UploadMoGuJie.DbEntity;
using Renrafen.Tool.UploadMoGuJie.ViewEntity;
using RenrafenCommonUtil;
using System.Windows.Forms;
using Renrafen.ApiClient;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.ItemFilter.IPresenter;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.UploadMoGuJie.Common;

namespace Renrafen.Tool.UploadMoGuJie.Presenter
{
    public class ShowDownloadItemsPresenter : IShowDownloadItemsPresenter
    {
        public IShowDownloadItemsView _showDownloadItemsView;
        public ISpItemService _spItemService;
        private IOperateService _operateService;
        public ISpWaitDownloadItemService _spWaitDownloadItemService;
        public ICommonService _commonService;
        private IChooseItemPresenter _chooseItemPresenter;
        private IExportPresenter _exportPresenter;
        private IChooseShopPresenter _chooseShopPresenter;
        private ITryUsePresenter _tryUsePresenter;
        private ISetKeyWordFilterItemPresenter _setKeyWordFilterItemPresenter;
        private IDataSetPresenter _dataSetPresenter;
        private int _maxNum = 5;

        /// <summary>
        /// Each injected service gets the tool code before use, and the presenter registers itself
        /// on the view.
        /// </summary>
        public ShowDownloadItemsPresenter(IShowDownloadItemsView showDownLoadItemView,
            ISpItemService spItemService, ISpWaitDownloadItemService spWaitDownloadItemService, IOperateService operateService,
            ICommonService commonService)
        {
            _commonService = commonService;
            _commonService.ToolCode = CommonData.ToolCode;
            _operateService = operateService;
            _operateService.ToolCode = CommonData.ToolCode;
            _showDownloadItemsView = showDownLoadItemView;
            _showDownloadItemsView.Presenter = this;
            _spItemService = spItemService;
            _spItemService.ToolCode = CommonData.ToolCode;
            _spWaitDownloadItemService = spWaitDownloadItemService;
            _spWaitDownloadItemService.ToolCode = CommonData.ToolCode;
        }


        /// <summary>
        /// Each lazy property below creates its presenter on first get. All but ChooseItemPresenter
        /// and DataSetPresenter also get the tool code at creation. A setter replaces the cached
        /// instance; DataSetPresenter has none.
        /// </summary>
        public IChooseItemPresenter ChooseItemPresenter
        {
            get
            {
                if (_chooseItemPresenter == null)
                {
                    _chooseItemPresenter = ObjectGetter.GetPresenter<IChooseItemPresenter>();
                }
                return _chooseItemPresenter;
            }
            set { _chooseItemPresenter = value; }
        }

        public IExportPresenter ExportPresenter
        {
            get
            {
                if (_exportPresenter == null)
                {
                    _exportPresenter = ObjectGetter.GetPresenter<IExportPresenter>();
                    _exportPresenter.ToolCode = CommonData.ToolCode;
                }
                return _exportPresenter;
            }
            set { _exportPresenter = value; }
        }


        public IChooseShopPresenter ChooseShopPresenter
        {
            get
            {
                if (_chooseShopPresenter == null)
                {
                    _chooseShopPresenter = ObjectGetter.GetPresenter<IChooseShopPresenter>();
                    _chooseShopPresenter.ToolCode = CommonData.ToolCode;
                }
                return _chooseShopPresenter;
            }
            set { _chooseShopPresenter = value; }
        }

        public ITryUsePresenter TryUsePresenter
        {
            get
            {
                if (_tryUsePresenter == null)
                {
                    _tryUsePresenter = ObjectGetter.GetPresenter<ITryUsePresenter>();
                    _tryUsePresenter.ToolCode = CommonData.ToolCode;
                }
                return _tryUsePresenter;
            }
            set { _tryUsePresenter = value; }
        }



        public ISetKeyWordFilterItemPresenter SetKeyWordFilterItemPresenter
        {
            get
            {
                if (_setKeyWordFilterItemPresenter == null)
                {
                    _setKeyWordFilterItemPresenter = ObjectGetter.GetPresenter<ISetKeyWordFilterItemPresenter>();
                    _setKeyWordFilterItemPresenter.ToolCode = CommonData.ToolCode;
                }
                return _setKeyWordFilterItemPresenter;
            }
            set { _setKeyWordFilterItemPresenter = value; }
        }

        public IDataSetPresenter DataSetPresenter
        {
            get
            {
                if (_dataSetPresenter == null)
                {
                    _dataSetPresenter = ObjectGetter.GetPresenter<IDataSetPresenter>();
                }
                return _dataSetPresenter;
            }
        }



        #region IShowDownloadItemsPresenter 成员

        public void Start(string downloadMsg)
        {
            // Re-adds the last recorded operation step marked as DownloadAfter; nothing is
            // recorded when there is no prior step.
            OperationData lastStep = _operateService.GetLastStep();
            if (lastStep != null)
            {
                lastStep.Option = (int)StepEnum.DownloadAfter;
                _operateService.AddStep(lastStep);
            }
            // The setting defaults to "false", and an empty stored value also leaves isClear
            // false.
            string isExcludeHistoryData = ToolServer.ConfigData.GetUserConfig("AppConfig", "IsExcludeHistoryData",
                Common.CommonData.ToolCode, "false");
            bool isClear = false;
            if (!string.IsNullOrEmpty(isExcludeHistoryData))
            {
                isClear = DataConvert.ToBoolean(isExcludeHistoryData);
            }
            OnShowSpItemList(isClear, downloadMsg);
        }


        /// <summary>
        /// 根据历史数据，剔除已经处理过的商品
        /// </summary>
        /// <returns></returns>
        private List<Sp_item> GetNewSpItemListByHistoryData(IList<Sp_item> itemList)
        {
            
            // An item is dropped when its non-empty Name equals any history Itemname, or its
            // non-empty Onlinekey equals any history Onlinekey; either match is enough. For
            // example, with history Itemname "A" and Onlinekey "k2", items (A,k1), (B,k2) and
            // (C,k3) leave only (C,k3). A null item list gives an empty list, and each lookup is a
            // linear List.Contains scan.
            List<Sp_item> list = new List<Sp_item>();
            IList<Historydata> historyList = _commonService.GetAllHistoryData();
            List<string> onlineKeyList = new List<string>();
            List<string> javaKeyList = new List<string>();
            if (historyList != null && historyList.Count > 0)
            {
                foreach (Historydata hdata in historyList)
                {
                    if (!string.IsNullOrEmpty(hdata.Itemname))
                    {
                        javaKeyList.Add(hdata.Itemname);
                    }
                    if (!string.IsNullOrEmpty(hdata.Onlinekey))
                    {
                        onlineKeyList.Add(hdata.Onlinekey);
                    }

                }
            }
            if (itemList != null && itemList.Count>=0)
            {
                foreach (Sp_item item in itemList)
                {
                    if (!string.IsNullOrEmpty(item.Name))
                    {
                        if (javaKeyList.Contains(item.Name)) continue;
                    }
                    if (!string.IsNullOrEmpty(item.Onlinekey))
                    {
                        if (onlineKeyList.Contains(item.Onlinekey)) continue;
                    }
                    list.Add(item);
                }
            }
            return list;
        }

        public void NextStep()
        {
            
            // Moves on to the data-settings step, creating its presenter on first use.
            DataSetPresenter.Start();
        }

        public void DeleteItem(int itemId)
        {
            // The waiting-download record is removed by online key before the item itself, while
            // the item's key can still be read; an unknown id does nothing.
            Sp_item _item = _spItemService.GetSpItemById(itemId);
            if (_item != null)
            {
                if (!string.IsNullOrEmpty(_item.Onlinekey))
                {
                    _spWaitDownloadItemService.Delete(_item.Onlinekey);
                }
                _spItemService.DeleteItem(itemId);
            }
        }

        public void OnRestart()
        {
            
            // Clears every stored item before returning to the choose-item step.
            _spItemService.ClearAll();
            ChooseItemPresenter.Start();
            _showDownloadItemsView = null;
        }

        /// <summary>
        /// 导出数据
        /// </summary>
        public void OnExportItem(SysEnumSnatch sysEnum, IList<Sp_item> itemList)
        {
            // Hands the chosen export type and the given items to the export presenter, which
            // carries the tool code set when it was created.
            ExportPresenter.InitExport(sysEnum, itemList);
        }
        

        #endregion

        #region IShowDownloadItemsPresenter 成员


        UserControl IShowDownloadItemsPresenter.ShowDownloadItemsView
        {
            get { return _showDownloadItemsView as UserControl; }
        }

        #endregion

        #region IShowDownloadItemsPresenter 成员

        /// <summary>
        /// Runs keyword filtering on the given items, deletes the matches, then redisplays the
        /// stored items, hiding history matches when asked. Errors are only logged, so the view may keep its old list.
        /// </summary>
        public void CapFilter(bool isExcludeHistoryData, IList<Sp_item> spItemList)
        {
            int sysId = 0;
            IList<int> itemIds = new List<int>();
            IList<int> result = new List<int>();

            try
            {
                // An empty list does nothing; a null list throws inside the try and the exception
                // is only logged.
                if (spItemList.Count > 0)
                {
                    foreach (var vo in spItemList)
                    {
                        // The category id passed to the filter is the first non-zero Sysid found,
                        // while every item id is collected whatever its Sysid.
                        if (sysId == 0)
                        {
                            sysId = vo.Sysid;
                        }
                        itemIds.Add(vo.Id);
                    }

                    // The returned ids are treated as items to remove; null or an empty list means
                    // nothing is deleted.
                    result = SetKeyWordFilterItemPresenter.StartFilter(sysId, itemIds);


                    if (result != null && result.Count > 0)
                    {
                        DeleteFilterItems(result);
                    }

                    int failNum = 0; //抓取失败的商品总数
                    // failNum is always 0 here, so the total is simply the shown item count.
                    IList<Sp_item> showList = _spItemService.GetList();
                    if (isExcludeHistoryData)
                    {
                        showList = GetNewSpItemListByHistoryData(showList);
                    }
                    int total = showList.Count - failNum;
                    string downloadMsg = "成功抓取商品" + total + "条，失败" + failNum + "条。";
                    _showDownloadItemsView.ShowItem(downloadMsg, showList, isExcludeHistoryData);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("处理智能过滤出现异常！" + ex);
            }
        }

        public IList<Sp_item> AutomaticCapFilter(IList<Sp_item> spItemList, bool isExcludeHistoryData, out bool isNotNextResult)
        {
            // isNotNextResult stays true unless the filter matched and deleted at least one item.
            isNotNextResult = true;

            // An empty list returns null before any filtering; a null list throws here, outside
            // the try.
            if (spItemList.Count <= 0)
            {
                return null;
            }

            IList<int> itemIds = new List<int>();
            IList<int> result = new List<int>();
            IList<Sp_item> resultItemList = new List<Sp_item>();

            int sysId;

            try {
                if (spItemList.Count > 0)
                {
                    sysId = 0;
                    foreach (var vo in spItemList)
                    {
                        if (sysId == 0)
                        {
                            sysId = vo.Sysid;
                        }
                        itemIds.Add(vo.Id);
                    }

                    result = SetKeyWordFilterItemPresenter.AutomaticFilterStart(sysId, itemIds);


                    if (result != null && result.Count > 0)
                    {
                        DeleteFilterItems(result);

                        // Survivors are built from the input list, not from storage. For input ids
                        // 1, 2, 3 and returned ids [2], item 2 is deleted, items 1 and 3 are
                        // returned, and the message reports 2 items.
                        foreach (var vo in spItemList)
                        {
                            if (!result.Contains(vo.Id))
                            {
                                resultItemList.Add(vo);
                            }
                        }

                        isNotNextResult = false;

                        // The view gets the full stored list from _spItemService; history
                        // exclusion is not applied here, and the flag is only passed on to the
                        // view.
                        _showDownloadItemsView.ShowItem( "成功抓取商品" + resultItemList.Count + "条，失败0条。", _spItemService.GetList(), isExcludeHistoryData);

                        return resultItemList;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("自动智能过滤出现异常！" + ex);
            }

            // Reached when nothing matched or an exception was logged; the input list is returned
            // unchanged.
            return spItemList;

        }

        public void OnBeforeStep()
        {
            
            //取出已下载但还没处理的商品
            IList<Sp_waitDownloadItem> waitDownloadItems =
                _spWaitDownloadItemService.GetList(CurrentLoginUser.UserName);
            ChooseItemPresenter.OnReturn(waitDownloadItems);
            _showDownloadItemsView = null;
        }


        /// <summary>
        /// 清除历史数据
        /// </summary>
        public void OnClearHistoryData()
        {
            // Clears the history data that GetNewSpItemListByHistoryData compares items against.
            _commonService.ClearHistoryData();
        }

        public void OnShowSpItemList(bool isExcludeHistoryData, string downloadMsg)
        {
            IList<Sp_item> spitemList = _spItemService.GetList();
            // A null or empty stored list replaces the caller's message with a no-items-downloaded
            // notice; without exclusion that list is still passed to the view as it is.
            if (spitemList == null|| spitemList.Count==0)
            {
                downloadMsg = "您抓取的商品没有下载成功";
            }
            ////不剔除仍然显示
            if (!isExcludeHistoryData)
            {
                _showDownloadItemsView.ShowItem(downloadMsg, spitemList, isExcludeHistoryData);
            }
            else
            {
                // With exclusion on, a null stored list becomes an empty list before it reaches
                // the view.
                List<Sp_item> newSpItemList = GetNewSpItemListByHistoryData(spitemList);

                _showDownloadItemsView.ShowItem(downloadMsg, newSpItemList, isExcludeHistoryData);
            }
        }

        #endregion


        #region  私有方法

        private void DeleteFilterItems(IList<int> itemIds)
        {
            // Online keys are read first because the items are deleted afterwards. Ids with no
            // stored item or an empty key add no key, but every id still goes to DeleteItemList.
            IList<string> onlineKeys = new List<string>();
            foreach (var itemId in itemIds)
            {
                Sp_item item = _spItemService.GetSpItemById(itemId);
                if (item != null && !string.IsNullOrEmpty(item.Onlinekey))
                {
                    onlineKeys.Add(item.Onlinekey);
                }
            }

            _spWaitDownloadItemService.DeleteDownloadItems(onlineKeys);
            _spItemService.DeleteItemList(itemIds);
        }

        #endregion

    }
}
