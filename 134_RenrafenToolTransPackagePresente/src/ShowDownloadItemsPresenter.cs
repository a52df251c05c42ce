/*
 * Shows the fetched items and drives what happens to them next. Start marks the last operation
 * step with Option 3 and lists every item held by the item service. From there the user can delete
 * items, run keyword filtering, export, restart or go back. OnNext updates the chosen items and
 * hands over to packet handling, with a trial-size check when the tool is not ordered. Injected
 * services get the shared tool code in the constructor. Related presenters are resolved lazily
 * from ObjectGetter, and most are stamped with that code on first use.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.ItemFilter.IPresenter;
using Renrafen.Tool.TransPackage.Common;
using Renrafen.Tool.TransPackage.IPresenter;
using Renrafen.Tool.TransPackage.IView;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.TransPackage.Presenter
{
    public class ShowDownloadItemsPresenter : IShowDownloadItemsPresenter
    {
        public IShowDownloadItemsView _showDownloadItemsView = null;
        public ISpItemService _spItemService = null;
        private IOperateService _operateService = null;
        public ISpWaitDownloadItemService _spWaitDownloadItemService = null;
        private ICommonService _commonService = null;


        /// <summary>
        /// Each of these is filled on first read of its property. The tool code is set at that
        /// point for all of them except SelectPackagePresenter.
        /// </summary>
        private ISelectPackagePresenter _selectPackagePresenter = null;
        private IExportPresenter _exportPresenter = null;
        private IChooseShopPresenter _chooseShopPresenter = null;
        private IPacketHandlePresenter _packetHandlePresenter = null;
        private ITryUsePresenter _tryUsePresenter = null;
        private ISetKeyWordFilterItemPresenter _setKeyWordFilterItemPresenter = null;
        /// <summary>
        /// Item count above which OnNext applies the trial check: 5 items pass, 6 trigger it.
        /// </summary>
        private int _maxNum = 5;        
        /// <summary>
        /// Stores the view and services, sets CommonData.ToolCode on each injected service, and
        /// links the view back to this presenter.
        /// </summary>
        public ShowDownloadItemsPresenter(IShowDownloadItemsView showDownLoadItemView,
                                                 ISpItemService spItemService, 
                                                 ISpWaitDownloadItemService spWaitDownloadItemService,
                                                 IOperateService operateService,
                                                 ICommonService commonService)
        {
            this._commonService = commonService;
            this._commonService.ToolCode = CommonData.ToolCode;
            this._operateService = operateService;
            this._operateService.ToolCode = CommonData.ToolCode;
            this._showDownloadItemsView = showDownLoadItemView;
            this._showDownloadItemsView.Presenter = this;
            this._spItemService = spItemService;
            this._spItemService.ToolCode = CommonData.ToolCode;
            this._spWaitDownloadItemService = spWaitDownloadItemService;
            this._spWaitDownloadItemService.ToolCode = CommonData.ToolCode;
        }
        /// <summary>
        ///  上一步骤使用的Presenter
        /// </summary>
        public ISelectPackagePresenter SelectPackagePresenter
        {
            // Unlike the other lazy presenters here, this one is not given the tool code.
            get
            {
                if (_selectPackagePresenter == null)
                {
                    _selectPackagePresenter = ObjectGetter.GetPresenter<ISelectPackagePresenter>();
                }
                return _selectPackagePresenter;
            }
            set { _selectPackagePresenter = value; }
        }
        /// <summary>
        ///  导出结果
        /// </summary>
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
        /// <summary>
        ///  选择店铺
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
        ///  包处理
        /// </summary>
        public IPacketHandlePresenter PacketHandlePresenter
        {
            get
            {
                if (_packetHandlePresenter == null)
                {
                    _packetHandlePresenter = ObjectGetter.GetPresenter<IPacketHandlePresenter>();
                    _packetHandlePresenter.ToolCode = CommonData.ToolCode;
                }
                return _packetHandlePresenter;
            }
            set { _packetHandlePresenter = value; }
        }
        /// <summary>
        /// 试用
        /// </summary>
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
              
        public void Start()
        {
            string msg = "";
            // When a last step exists, its Option becomes 3 and the step is saved again through
            // AddStep. When there is none, nothing is recorded.
            OperationData operationData = _operateService.GetLastStep();
            if (operationData != null)
            {
                operationData.Option = 3;              
                _operateService.AddStep(operationData);
            }

            //查询是否排重
             string IsExcludeHistoryData = ToolServer.ConfigData.GetUserConfig("AppConfig", "IsExcludeHistoryData", CommonData.ToolCode, "false");
             bool isExcludeHistoryData = false;
            // The setting is converted only when it is non-empty; otherwise the flag stays false.
            if (string.IsNullOrEmpty(IsExcludeHistoryData) == false)
            {
                isExcludeHistoryData = DataConvert.ToBoolean(IsExcludeHistoryData);
            }

            //试版不排重
            isExcludeHistoryData = false;
            // The flag is set to false just above, so Start always lists every stored item
            // whatever the setting holds. msg is empty unless OnShowSpItemList finds no items.
            OnShowSpItemList(isExcludeHistoryData,msg);//显示抓取结果            
        }

        /// <summary>
        /// A null or empty selection does nothing.
        /// </summary>
        public void OnNext(IList<Sp_item> itemList)
        {
            if (itemList == null || itemList.Count == 0)
            {
                return;
            }
            //试用模式的控制
            if (!ToolServer.RenrafenData.ServiceIsOrder(CommonData.ToolCode))
            {
                // Applies only when the tool is not ordered. If IsShowTryUse returns true the step
                // stops; otherwise the flow continues as for an ordered tool.
                if (itemList.Count > _maxNum)
                {
                    bool isClose = TryUsePresenter.IsShowTryUse();
                    if (isClose)
                    {
                        return;
                    }
                }                
            }
            //修改其他属性
            IList<int> itemIds = new List<int>();
            // Collects the ids of the chosen items; for example, items 7 and 9 give [7, 9].
            // UpdateElseItems then runs on exactly those ids.
            foreach (Sp_item item in itemList)
            {
                itemIds.Add(item.Id);
            }
            if (itemIds != null && itemIds.Count > 0)
            {
                _spItemService.UpdateElseItems(itemIds);
            }           
            //资源匹配
            PacketHandlePresenter.Start();
        }

        /// <summary>
        /// 单个删除商品
        /// </summary>
        /// <param name="itemId"></param>
        public void DeleteItem(int itemId)
        {
            // The item is looked up first so its Onlinekey can also remove the matching
            // wait-download entry. An unknown id deletes nothing.
            Sp_item sp_Item = _spItemService.GetSpItemById(itemId); 
            if (sp_Item != null)
            {
                // Items without an Onlinekey are removed from the item service only.
                if (!string.IsNullOrEmpty(sp_Item.Onlinekey))
                {
                    _spWaitDownloadItemService.Delete(sp_Item.Onlinekey);
                }
                _spItemService.DeleteItem(itemId);
            }
        }

        /// <summary>
        /// 智能过滤
        /// </summary>
        /// <param name="spItemList"></param>
        public void CapFilter(bool isExcludeHistoryData,IList<Sp_item> spItemList)
        {
            // sysId takes the first non-zero Sysid in the list, so one value is passed for the
            // whole list.
            int sysId = 0;
            IList<int> itemIds = new List<int>();
            IList<int> filterItemIds = new List<int>();
            try
            {
                // An empty list does nothing, and the view is not refreshed.
                if (spItemList.Count > 0)
                {
                    foreach (Sp_item t_item in spItemList)
                    {
                        if (sysId == 0)
                        {
                           sysId= t_item.Sysid;
                        }
                        itemIds.Add(t_item.Id);
                    }
                    // StartFilter returns the ids to drop. DeleteFilterItems removes them from
                    // both stores before the list is reloaded.
                    filterItemIds = SetKeyWordFilterItemPresenter.StartFilter(sysId, itemIds);
                    if (filterItemIds != null && filterItemIds.Count > 0)
                    {
                        DeleteFilterItems(filterItemIds);
                    }
                    // The view receives everything left in the item service, not just the list
                    // passed in. When requested, the history-matching items are removed from it.
                    IList<Sp_item> showList = _spItemService.GetList();
                    if (isExcludeHistoryData)
                    {
                        showList = this.GetNewSpItemListByHistoryData(showList);
                    }
                    _showDownloadItemsView.ShowItem("", showList,isExcludeHistoryData);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so the caller gets no error signal.
                Log.WriteLog("处理智能过滤出现异常！" + ex);
            }
        }

        /// <summary>
        /// 智能自动过滤
        /// </summary>
        /// <param name="spItemList"></param>
        public IList<Sp_item> AutomaticCapFilter(IList<Sp_item> spItemList, bool isExcludeHistoryData, out bool isNotNextResult)
        {
            // isNotNextResult starts true and becomes false only when the filter removed at least
            // one item.
            isNotNextResult =true ;
            // An empty list returns null rather than an empty list. A null list throws here,
            // outside the try block.
            if (spItemList.Count <= 0)
            {
                return null ;
            }
            IList<int> itemIds = new List<int>();
            IList<int> filterItemIds = new List<int>();
            IList<Sp_item> spItemList_ok = new List<Sp_item>();
            try
            {

                if (spItemList.Count > 0)
                {
                    int sysId = 0;
                    foreach (Sp_item t_item in spItemList)
                    {
                        if (sysId == 0)
                        {
                            sysId = t_item.Sysid;
                        }
                        itemIds.Add(t_item.Id);
                    }
                    filterItemIds = SetKeyWordFilterItemPresenter.AutomaticFilterStart(sysId, itemIds);
                    if (filterItemIds != null && filterItemIds.Count > 0)
                    {
                        DeleteFilterItems(filterItemIds);
                        // Keeps the input order. For example, ids [1, 2, 3] with filtered [2]
                        // return [1, 3].
                        foreach (Sp_item t_item in spItemList)
                        {
                            if (!filterItemIds.Contains(t_item.Id))
                            {
                                spItemList_ok.Add(t_item);
                            }
                        }
                        isNotNextResult = false;
                        // The message counts only the kept items, while the view is given the full
                        // list from the item service.
                        _showDownloadItemsView.ShowItem("成功抓取商品"+ spItemList_ok.Count + "条，失败0条。", _spItemService.GetList(),isExcludeHistoryData);
                        return spItemList_ok;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("自动智能过滤出现异常！" + ex);
            }
            // Reached when nothing was filtered or an exception occurred. The original list comes
            // back unchanged and isNotNextResult stays true.
            return spItemList;
        }
        /// <summary>
        /// 重新开始
        /// </summary>
        public void OnRestart()
        {
            // Every stored item is cleared before returning to package selection.
            _spItemService.ClearAll();
            this.SelectPackagePresenter.Start();
        }
        public void OnExportItem(SysEnumSnatch sysEnum, IList<Sp_item> itemList)
        {
            ExportPresenter.InitExport(sysEnum, itemList);
        }

        /// <summary>
        /// Explicit interface member that exposes the view as a UserControl, or null when the view
        /// is not one.
        /// </summary>
        System.Windows.Forms.UserControl IShowDownloadItemsPresenter.ShowDownloadItemsView
        {
            get { return _showDownloadItemsView as System.Windows.Forms.UserControl; }
        }


        /// <summary>
        /// Returns to package selection.
        /// </summary>
        public void OnBeforeStep()
        {
            _spWaitDownloadItemService.GetList(CurrentLoginUser.UserName);
            this.SelectPackagePresenter.Start();
        }


        /// <summary>
        /// Clears the stored history data; the displayed item list is not refreshed here.
        /// </summary>
        public void OnClearHistoryData()
        {     
            _commonService.ClearHistoryData();//清除现有的历史数据
        }


        /// <summary>
        /// Drops an item whose non-empty Name, Onlinekey or Code equals a non-empty value of the
        /// same field in the history data. For example, an item whose Code appears in the history
        /// is skipped even when its Name is new. List.Contains compares with ordinal string
        /// equality, and a null itemList gives an empty result.
        /// </summary>
        private List<Sp_item> GetNewSpItemListByHistoryData(IList<Sp_item> itemList)
        {
            List<Sp_item> newSpItemList = new List<Sp_item>();

            IList<Historydata> historyDataList = _commonService.GetAllHistoryData();
            List<string> onlineKeyList = new List<string>();
            List<string> itemNameList = new List<string>();
            List<string> itemCodeList = new List<string>();

            // With no history rows, the three key lists stay empty and every item passes through.
            if (historyDataList != null && historyDataList.Count > 0)
            {
                foreach (Historydata historyData in historyDataList)
                {
                    if (string.IsNullOrEmpty(historyData.Itemname) == false)
                    {
                        itemNameList.Add(historyData.Itemname);
                    }
                    if (string.IsNullOrEmpty(historyData.Onlinekey) == false)
                    {
                        onlineKeyList.Add(historyData.Onlinekey);
                    }
                    if (string.IsNullOrEmpty(historyData.Itemcode) == false)
                    {
                        itemCodeList.Add(historyData.Itemcode);
                    }

                }
            }
            if (itemList != null && itemList.Count >= 0)
            {
                foreach (Sp_item sp_item in itemList)
                {
                    if (string.IsNullOrEmpty(sp_item.Name) == false)
                    {
                        if (itemNameList.Contains(sp_item.Name) == true)
                        {
                            continue;
                        }
                    }
                    if (string.IsNullOrEmpty(sp_item.Onlinekey) == false)
                    {
                        if (onlineKeyList.Contains(sp_item.Onlinekey) == true)
                        {
                            continue;
                        }
                    }
                    if (string.IsNullOrEmpty(sp_item.Code) == false)
                    {
                        if (itemCodeList.Contains(sp_item.Code) == true)
                        {
                            continue;
                        }
                    }
                    newSpItemList.Add(sp_item);
                }
            }
            return newSpItemList;
        }

        /// <summary>
        /// 获取和显示已抓取到商品信息
        /// </summary>
        public void OnShowSpItemList(bool isExcludeHistoryData, string downloadMsg)
        {
            // Reads the full stored list each time, so the view reflects deletions made since the
            // last call.
            IList<Sp_item> itemLs = _spItemService.GetList();

            // An empty or missing list replaces the caller's message with the import-failed text.
            // For example, Start's empty msg becomes that text when no items were stored.
            if (itemLs == null || itemLs.Count == 0)
            {
                downloadMsg = "数据包导入失败，具体原因请查看日志。";
            }
            //不是排重
            if (isExcludeHistoryData == false)
            {
                _showDownloadItemsView.ShowItem(downloadMsg, itemLs, isExcludeHistoryData);
                return;
            }
            // With exclusion on, the view gets a filtered copy while the item service still holds
            // all items.
            List<Sp_item> newSpItemList = this.GetNewSpItemListByHistoryData(itemLs);//获取过滤后的商品信息
            _showDownloadItemsView.ShowItem(downloadMsg, newSpItemList, isExcludeHistoryData);
        }

        /// <summary>
        /// Gathers Onlinekeys before deleting, because the items cannot be looked up after
        /// DeleteItemList. Ids that no longer resolve, or that have no Onlinekey, add no key. Every
        /// given id is still passed to DeleteItemList.
        /// </summary>
        private void DeleteFilterItems(IList<int> itemIds)
        {
            IList<string> onlineKeys = new List<string>();
            Sp_item sp_item;
            foreach (int itemId in itemIds)
            {
                sp_item = _spItemService.GetSpItemById(itemId);
                if (sp_item != null && !string.IsNullOrEmpty(sp_item.Onlinekey))
                {
                    onlineKeys.Add(sp_item.Onlinekey);
                }
            }
            // The wait-download entries are removed first, then the items themselves.
            _spWaitDownloadItemService.DeleteDownloadItems(onlineKeys);
            _spItemService.DeleteItemList(itemIds);
        }
	}
}
