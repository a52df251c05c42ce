/*
 * Drives the page that lists downloaded items and the filtering and deletion done on it. Start
 * records the step, reads whether history should be excluded, and hands off to OnShowSpItemList,
 * which loads the stored items and optionally drops any item already recorded in history.
 * CapFilter and AutomaticCapFilter send item ids to a keyword filter presenter, delete the ids it
 * returns from both the item store and the wait-download store, and refresh the view. The helper
 * presenters are created lazily through ObjectGetter, and most of them get the tool code on
 * creation. Navigation methods release the view when they leave the page.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.ApiClient;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.ItemFilter.IPresenter;
using Renrafen.Tool.UploadOneKey.Common;
using Renrafen.Tool.UploadOneKey.IPresenter;
using Renrafen.Tool.UploadOneKey.IView;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.UploadOneKey.Presenter
{
    public class ShowDownloadItemsPresenter : IShowDownloadItemsPresenter
    {
        /// <summary>
        /// Public fields filled only by the constructor; the view, item, wait-download and common
        /// services are all used directly by the methods below.
        /// </summary>
        public IShowDownloadItemsView _showDownloadItemsView;

        public ISpItemService _spItemService;

        /// <summary>
        /// 数据库操作本地
        /// </summary>
        private IOperateService _operateService;

        public ISpWaitDownloadItemService _spWaitDownloadItemService;

        public ICommonService _commonService;
        
        /// <summary>
        /// 选择商品器
        /// </summary>
        private IChooseItemPresenter _chooseItemPresenter;

        /// <summary>
        /// 导出器
        /// </summary>
        private IExportPresenter _exportPresenter;

        /// <summary>
        ///修改店铺分类
        /// </summary>
        private IChooseShopPresenter _chooseShopPresenter;


        private INewUploadDataSetPresenter _newUploadDataSetPresenter;

        private ITryUsePresenter _tryUsePresenter;

        private ISetKeyWordFilterItemPresenter _setKeyWordFilterItemPresenter;

        private int _maxNum = 5;

        /// <summary>
        /// 显示抓取的列表商品页面
        /// </summary>
        public ShowDownloadItemsPresenter(IShowDownloadItemsView showDownLoadItemView,
            ISpItemService spItemService,
            ISpWaitDownloadItemService spWaitDownloadItemService,
            IOperateService operateService,ICommonService commonService
            )
        {
            // Every injected service is stamped with this tool's code before use, so its reads and
            // deletes stay within this tool's data.
            _commonService = commonService;
            _commonService.ToolCode = CommonData.ToolCode;

            _operateService = operateService;
            _operateService.ToolCode = CommonData.ToolCode;

            _showDownloadItemsView = showDownLoadItemView;
            // Registering this presenter with the view lets the view call the methods below.
            _showDownloadItemsView.Presenter = this;

            _spItemService = spItemService;
            _spItemService.ToolCode = CommonData.ToolCode;

            _spWaitDownloadItemService = spWaitDownloadItemService;
            _spWaitDownloadItemService.ToolCode = CommonData.ToolCode;
        }

        /// <summary>
        /// 选择商品器
        /// </summary>
        public IChooseItemPresenter ChooseItemPresenter
        {
            get
            {
                // Created once on first read and cached. Unlike the other helpers, it gets no
                // ToolCode here.
                if (_chooseItemPresenter == null)
                {
                    _chooseItemPresenter = ObjectGetter.GetPresenter<IChooseItemPresenter>();
                }

                return _chooseItemPresenter;
            }

            set { _chooseItemPresenter = value; }
        }

        /// <summary>
        /// 导出器
        /// </summary>
        public IExportPresenter ExportPresenter
        {
            get
            {
                if (_exportPresenter == null)
                {
                    _exportPresenter = ObjectGetter.GetPresenter<IExportPresenter>();
                    // ToolCode is set only when the getter creates the presenter; one assigned
                    // through the setter keeps its own value.
                    _exportPresenter.ToolCode = CommonData.ToolCode;
                }

                return _exportPresenter;
            }
            set { _exportPresenter = value; }
        }

        /// <summary>
        /// 修改店铺分类
        /// </summary>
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

        /// <summary>
        /// 人工过滤商品
        /// </summary>
        public INewUploadDataSetPresenter NewUploadDataSetPresenter
        {
            get
            {
                if (_newUploadDataSetPresenter == null)
                {
                    _newUploadDataSetPresenter = ObjectGetter.GetPresenter<INewUploadDataSetPresenter>();
                    _newUploadDataSetPresenter.ToolCode = CommonData.ToolCode;
                }

                return _newUploadDataSetPresenter;
            }
            set { _newUploadDataSetPresenter = value; }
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

        /// <summary>
        /// 开始
        /// </summary>
        public void Start(string downloadMsg)
        {
            // The last recorded step is re-saved with its Option set to ShowDownItem, so a later
            // resume knows the list page was reached. If no step exists, nothing is recorded.
            OperationData op = _operateService.GetLastStep();
            if (op!=null)
            {
                op.Option = (int)CompleteStep.ShowDownItem;
                _operateService.AddStep(op);
            }
            
            //判断是否排除历史数据
            string isTrue = ToolServer.ConfigData.GetUserConfig("AppConfig","IsExcludeHistoryData",CommonData.ToolCode, "false");
            bool isExcludeHistoryData = false;
            if (!string.IsNullOrEmpty(isTrue))
            {
                isExcludeHistoryData = DataConvert.ToBoolean(isTrue);
            }
            OnShowSpItemList(isExcludeHistoryData, downloadMsg);
        }

        /// <summary>
        /// 根据历史更新数据获取新的list 去除重复的商品
        /// </summary>
        /// <param name="itemList"></param>
        private List<Sp_item> GetNewSpItemListByHistoryData(IList<Sp_item> itemList)
        {
            // History entries are split into a name list and an online-key list, skipping empty
            // values. An item is dropped when its non-empty name or its non-empty online key
            // matches either list. For example, with history holding name "A" and key "k1", an
            // item named "B" with key "k1" is dropped, while an item named "C" with no key is
            // kept. A null input yields an empty list.
            List<Sp_item> list = new List<Sp_item>();

            IList<Historydata> hList = _commonService.GetAllHistoryData();
            List<string> onlinekeyList = new List<string>();
            List<string> itemNameList = new List<string>();
            if (hList != null && hList.Count > 0)
            {
                foreach (Historydata data in hList)
                {
                    if (!string.IsNullOrEmpty(data.Itemname))
                    {
                        itemNameList.Add(data.Itemname);
                    }
                    if (!string.IsNullOrEmpty(data.Onlinekey))
                    {
                        onlinekeyList.Add(data.Onlinekey);
                    }
                }
            }

            if (itemList != null && itemList.Count >= 0)
            {
                foreach (Sp_item item in itemList)
                {
                    if (!string.IsNullOrEmpty(item.Name))
                    {
                        if (itemNameList.Contains(item.Name))
                        {
                            continue;
                        }
                    }
                    if (!string.IsNullOrEmpty(item.Onlinekey))
                    {
                        if (onlinekeyList.Contains(item.Onlinekey))
                        {
                            continue;
                        }
                    }
                    list.Add(item);
                }
            }

            return list;
        }

    /// <summary>
        /// 下一步
        /// </summary>
        public void NextStep()
        {
            // Moves on to the filtering page; nothing is deleted or saved here.
            NewUploadDataSetPresenter.Start();
        }

        /// <summary>
        /// 删除商品
        /// </summary>
        /// <param name="itemId"> </param>
        public void DeleteItem(int itemId)
        {
            // An unknown id does nothing. For a found item, its wait-download entry is removed by
            // online key first, but only when it has a key, and then the item itself is deleted.
            Sp_item spItem = _spItemService.GetSpItemById(itemId);

            if (spItem != null)
            {
                if (!string.IsNullOrEmpty(spItem.Onlinekey))
                {
                    _spWaitDownloadItemService.Delete(spItem.Onlinekey);
                }
                _spItemService.DeleteItem(itemId);
            }
        }
        public void OnRestart()
        {
            // Only the stored items are cleared before selection restarts; the step records are
            // left as they are.
            _spItemService.ClearAll();
            ChooseItemPresenter.Start();
            // The view is released after leaving the page, so ShowDownloadItemsView returns null
            // afterwards.
            _showDownloadItemsView = null;
        }

        /// <summary>
        /// 页面导出选择页面
        /// </summary>
        public void OnExportItem(SysEnumSnatch sysEnum, IList<Sp_item> itemList)
        {
            // Export is delegated entirely; the list passed in is handed over unchanged.
            ExportPresenter.InitExport(sysEnum, itemList);
        }

        /// <summary>
        /// 显示页面
        /// </summary>
        UserControl IShowDownloadItemsPresenter.ShowDownloadItemsView
        {
            // This is an explicit interface member, so it is reachable only through
            // IShowDownloadItemsPresenter. The cast gives null for a non-UserControl view or after
            // the view has been released.
            get { return _showDownloadItemsView as UserControl; }
        }

        /// <summary>
        /// 智能过滤
        /// </summary>
        public void CapFilter(bool isExcludeHistoryData, IList<Sp_item> spItemList)
        {
            // Stays 0 until an item with a non-zero Sysid is met. For example, items with Sysid 0,
            // 7 and 9 give 7.
            int sysId = 0;
            IList<int> itemIdList = new List<int>();
            IList<int> failList = new List<int>();
            try
            {
                if (spItemList.Count > 0)
                {
                    foreach (Sp_item spItem in spItemList)
                    {
                        //获取系统id
                        if (sysId == 0)
                        {
                            sysId = spItem.Sysid;
                        }
                        itemIdList.Add(spItem.Id);
                    }

                    // The keyword filter receives the system id and all item ids and returns the
                    // ids it rejects, which are then deleted.
                    failList = SetKeyWordFilterItemPresenter.StartFilter(sysId, itemIdList);

                    //删除过滤掉的商品
                    if (failList != null && failList.Count > 0)
                    {
                        DeleteFilterItems(failList);
                    }

                    // The list is reloaded from the store, so it reflects the deletions and
                    // includes every stored item, not just the ones passed in.
                    IList<Sp_item> showList = _spItemService.GetList();
                    if (isExcludeHistoryData)
                    {
                        showList = GetNewSpItemListByHistoryData(showList);
                    }
                    // With success fixed at 0, the text reports showList.Count in the first slot
                    // and 0 in the second. For example, 12 remaining items give "成功抓取商品12条，失败0条。".
                    int success = 0;
                        int fail = showList.Count - success;
                        string message = "成功抓取商品" + fail+ "条，失败" + success + "条。";
                        _showDownloadItemsView.ShowItem(message, showList, isExcludeHistoryData);
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from a null list, is only logged, and the view is
                // left as it was.
                Log.WriteLog("处理智能过滤出现异常！" + ex);
            }
        }

        /// <summary>
        /// 挑选出需要的商品
        /// </summary>
        public IList<Sp_item> AutomaticCapFilter(IList<Sp_item> spItemList, bool isExcludeHistoryData, out bool isNotNextResult)
        {
            // isNotNextResult starts true and turns false only when the filter removed items and
            // the view was refreshed.
            isNotNextResult = true;
            if (spItemList.Count <= 0)
            {
                // An empty input returns null rather than an empty list.
                return null;
            }
            IList<int> itemIdList = new List<int>();
            IList<int> failList = new List<int>();

            IList<Sp_item> needSpItemList = new List<Sp_item>();
            try
            {
                if (spItemList.Count > 0)
                {
                    //获取系统
                    int sysId = 0;
                    foreach (Sp_item spItem in spItemList)
                    {
                         //获取系统id
                        if (sysId == 0)
                        {
                            sysId = spItem.Sysid;
                        }
                        itemIdList.Add(spItem.Id);
                    }

                    //进行智能过滤
                    failList = SetKeyWordFilterItemPresenter.AutomaticFilterStart(sysId, itemIdList);

                    //删除过滤的商品
                    if (failList != null && failList.Count>0)
                    {
                        DeleteFilterItems(failList);

                        // The survivors are kept in input order. For example, ids 1, 2 and 3 with
                        // failList [2] return [1, 3], and the message reports 2.
                        foreach (Sp_item spItem in spItemList)
                        {
                            if (!failList.Contains(spItem.Id))
                            {
                                needSpItemList.Add(spItem);
                            }
                        }
                        isNotNextResult = false;
                        // The view shows the whole stored list after the deletions, without
                        // history exclusion, although the flag is passed along.
                        _showDownloadItemsView.ShowItem("成功抓取商品" +needSpItemList.Count + "条，失败0条。", _spItemService.GetList(), isExcludeHistoryData);
                        return needSpItemList;
                    }
                    
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("自动智能过滤出现异常！" + ex);
            }
            // When nothing was filtered out or an exception was logged, the original list comes
            // back and isNotNextResult stays true.
            return spItemList;
        }

        /// <summary>
        /// 返回前一步
        /// </summary>
        public void OnBeforeStep()
        {
            // The current user's pending wait-download items are handed back to item selection so
            // it can restore them.
            IList<Sp_waitDownloadItem> waitSpItemlist = _spWaitDownloadItemService.GetList(CurrentLoginUser.UserName);
            ChooseItemPresenter.OnReturn(waitSpItemlist);

            _showDownloadItemsView = null;

        }

        /// <summary>
        /// 清除历史数据
        /// </summary>
        public void OnClearHistoryData()
        {
            _commonService.ClearHistoryData();
        }

        public void OnShowSpItemList(bool isExcludeHistoryData, string downloadMsg)
        {
            // Items always come from the store, not from a caller's list.
            IList<Sp_item> itemList =  _spItemService.GetList();
            if (itemList == null || itemList.Count == 0)
            {
                // An empty or null list overrides whatever download message was passed in.
                downloadMsg = "您抓取的商品没有下载成功";
            }
            if (!isExcludeHistoryData)
            {

                _showDownloadItemsView.ShowItem(downloadMsg, itemList, isExcludeHistoryData);
            }
            else
            {
                List<Sp_item> list = GetNewSpItemListByHistoryData(itemList);
                _showDownloadItemsView.ShowItem(downloadMsg, list, isExcludeHistoryData);
            }
        }

        /// <summary>
        /// 删除过滤掉的商品
        /// </summary>
        private void DeleteFilterItems(IList<int> itemIds)
        {
            // Online keys are collected while the items still exist, because they are looked up by
            // id; ids with no stored item or an empty key contribute no key.
            IList<string> onlineKeys = new List<string>();

            foreach (int itemId in itemIds)
            {
                Sp_item spItem = _spItemService.GetSpItemById(itemId);
                if (spItem != null)
                {
                    if (!string.IsNullOrEmpty(spItem.Onlinekey))
                    {
                        onlineKeys.Add(spItem.Onlinekey);
                    }
                }
            }
            // Wait-download entries are removed in one batch by key, and then all the given ids
            // are deleted from the item store.
            _spWaitDownloadItemService.DeleteDownloadItems(onlineKeys);
            _spItemService.DeleteItemList(itemIds);
        }
    }
}
