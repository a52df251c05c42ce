/*
 * Presents the items loaded from an imported package and drives the next steps from that list.
 * Start marks the last operation step with option 3 and shows the stored items, optionally without
 * those already in history data. From there the user can filter items by keyword (by hand or
 * automatically), delete items, go back to package selection, go on to the upload-data-set step,
 * or export. Export runs on a background thread, borrows the import progress presenter for its
 * bar, and marshals each update to the thread owning ToolServer.InvokeLabel. When the export
 * completes or fails, Start is called again to reload the list. Collaborating presenters and the
 * export service are created through ObjectGetter on first use.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Import.ViewEntity;
using Renrafen.Tool.ComModule.ItemFilter.IPresenter;
using Renrafen.Tool.SupplyOfGoods.Common;
using Renrafen.Tool.SupplyOfGoods.IPresenter;
using Renrafen.Tool.SupplyOfGoods.ViewEntity;
using Renrafen.Tool.SupplyOfGoods.IView;
using Renrafen.Tool.SupplyOfGoods.IService;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.SupplyOfGoods.Presenter
{
    public class ShowDownloadItemsPresenter : IShowDownloadItemsPresenter
    {
        #region 参数定义区域
        public IShowDownloadItemsView _showDownloadItemsView;

        public ISpItemService _spItemService;

        private IOperateService _operateService;

        public ISpWaitDownloadItemService _spWaitDownloadItemService;

        private Renrafen.Tool.ComModule.CommOperate.IService.ICommonService _commonService;

        private ISelectPackagePresenter _selectPackagePresenter;

        private IExportPresenter _exportPresenter;

        private INewUploadDataSetPresenter _newUploadDataSetPresenter;

        private IImportProgressPresenter _importProgressPresenter;

        private IExportPackageService _exportPackageService;

        private ISetKeyWordFilterItemPresenter _setKeyWordFilterItemPresenter;

        private int _maxNum = 5;//保存最新五次的操作记录
        #endregion

        #region 功能实现区域
        /// <summary>
        /// Each injected service gets the tool code here before any method uses it. The view is
        /// given this presenter so its user actions call back into this class.
        /// </summary>
        public ShowDownloadItemsPresenter(IShowDownloadItemsView showDownLoadItemView, ISpItemService spItemService, ISpWaitDownloadItemService spWaitDownloadItemService, IOperateService operateService, Renrafen.Tool.ComModule.CommOperate.IService.ICommonService commonService)
        {
            _commonService = commonService;
            _commonService.ToolCode = CommonData.ToolCode;

            this._operateService = operateService;
            this._operateService.ToolCode = CommonData.ToolCode;

            this._showDownloadItemsView = showDownLoadItemView;
            _showDownloadItemsView.Presenter = this;
            this._spItemService = spItemService;
            _spItemService.ToolCode = CommonData.ToolCode;

            this._spWaitDownloadItemService = spWaitDownloadItemService;
            this._spWaitDownloadItemService.ToolCode = CommonData.ToolCode;
        }

        /// <summary>
        /// Resolved on first read. Unlike the other lazy properties here, it is not given a tool
        /// code.
        /// </summary>
        public ISelectPackagePresenter SelectPackagePresenter
        {
            get
            {
                if (_selectPackagePresenter == null)
                {
                    _selectPackagePresenter = ObjectGetter.GetPresenter<ISelectPackagePresenter>();
                }
                return _selectPackagePresenter;
            }
            set
            {
                _selectPackagePresenter = value;
            }
        }

        /// <summary>
        /// Resolved on first read and given the tool code only then. An instance assigned through
        /// the setter is used unchanged.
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
            set
            {
                _exportPresenter = value;
            }
        }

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
            set
            {
                _newUploadDataSetPresenter = value;
            }
        }

        /// <summary>
        /// The import progress presenter supplies the export progress bar. Its title is set to
        /// 正在导出... only when this getter first creates it, not when an instance is assigned through
        /// the setter.
        /// </summary>
        public IImportProgressPresenter ImportProgressPresenter
        {
            get
            {
                if (_importProgressPresenter == null)
                {
                    _importProgressPresenter = ObjectGetter.GetPresenter<IImportProgressPresenter>();
                    _importProgressPresenter.SetTitle("正在导出...");
                }
                return _importProgressPresenter;
            }
            set
            {
                _importProgressPresenter = value;
            }
        }

        /// <summary>
        /// Handlers are attached only when the getter creates the service, so progress and
        /// completion events reach this presenter once per created instance. A service assigned
        /// through the setter gets no handlers here, and its events would not update the bar or
        /// restart the screen.
        /// </summary>
        public IExportPackageService ExportPackageService
        {
            get
            {
                if (_exportPackageService == null)
                {
                    _exportPackageService = ObjectGetter.GetService<IExportPackageService>();
                    _exportPackageService.ProgressChanged += new ProgressChangedEventHandler(_exportPackageService_ProgressChanged);
                    _exportPackageService.IExportCompleted += new ImportCompletedEventHandler(_exportPackageService_IExportCompleted);
                }
                return _exportPackageService;
            }
            set
            {
                _exportPackageService = value;
            }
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
            set
            {
                _setKeyWordFilterItemPresenter = value;
            }
        }

        /// <summary>
        /// 启动本功能
        /// </summary>
        public void Start()
        {
            string downloadMsg = "";

            // Marks the latest operation step with Option 3 and saves it again. When no step is
            // recorded, this part is skipped and the list is still shown.
            OperationData operationData = _operateService.GetLastStep();
            if (operationData != null)
            {
                operationData.Option = 3;
                _operateService.AddStep(operationData);
            }

            bool isExcludeHistoryData = false;
            // Reads the user setting with "false" as the default. An empty value leaves the flag
            // false.
            string isExcludeHistoryDataStr = ToolServer.ConfigData.GetUserConfig("AppConfig", "IsExcludeHistoryData", CommonData.ToolCode, "false");
            if (!string.IsNullOrEmpty(isExcludeHistoryDataStr))
            {
                isExcludeHistoryData = DataConvert.ToBoolean(isExcludeHistoryDataStr);
            }

            //由于现在7.3的选品助手不提供排除重复商品的功能，因此强制设置为false
            isExcludeHistoryData = false;
            this.OnShowSpItemList(isExcludeHistoryData, downloadMsg);
        }

        /// <summary>
        /// Sends the ids of the given items to UpdateElseItems and then starts the upload-data-set
        /// step. A null or empty list returns at once, so the next step is not started.
        /// </summary>
        public void OnNext(IList<Sp_item> itemList)
        {
            //下一步时，处理采集栏目智能过滤
            if (itemList == null || itemList.Count == 0)
            {
                return;
            }

            IList<int> secIds = new List<int> ();

            foreach (Sp_item spItem in itemList)
            {
                secIds.Add(spItem.Id);
            }

            if(secIds != null && secIds.Count>0)
            {
                _spItemService.UpdateElseItems(secIds);
            }

            this.NewUploadDataSetPresenter.Start();
        }

        /// <summary>
        /// Removes the item's pending download entry by its online key before deleting the item
        /// itself. An item with no online key only has the item deleted. An unknown id does
        /// nothing.
        /// </summary>
        public void DeleteItem(int itemId)
        {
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

        /// <summary>
        /// 执行智能过滤
        /// </summary>
        /// <param name="isExcludeHistoryData"></param>
        /// <param name="spItemList"></param>
        public void CapFilter(bool isExcludeHistoryData, IList<Sp_item> spItemList)
        {
            // sysId is taken from the first item whose Sysid is non-zero, and the whole list is
            // filtered under that one id. For example, items with Sysid 0, 7 and 9 give sysId 7.
            int sysId = 0;
            IList<int> itemIds = new List<int>();
            IList<int> filterItemIds = new List<int>();
            try
            {
                if (spItemList.Count > 0)
                {
                    foreach (Sp_item item in spItemList)
                    {
                        if (sysId == 0)
                        {
                            sysId = item.Sysid;
                        }

                        itemIds.Add(item.Id);
                    }

                    // The keyword filter returns the ids to drop, which are removed together with
                    // their download entries. The view is then reloaded from the stored list
                    // rather than from spItemList, with an empty message. Any exception is only
                    // logged, and the view is left as it was.
                    filterItemIds = SetKeyWordFilterItemPresenter.StartFilter(sysId, itemIds);

                    if (filterItemIds != null && filterItemIds.Count > 0)
                    {
                        DeleteFilterItems(filterItemIds);
                    }

                    _showDownloadItemsView.ShowItem("", _spItemService.GetList(), isExcludeHistoryData);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("处理智能过滤出现异常！" + ex);
            }
        }

        /// <summary>
        /// Unlike CapFilter, returns the surviving items and reports through isNotNextResult
        /// whether anything was filtered out. It turns false only when some ids were removed, and
        /// in that case the view is also refreshed with a success count. An empty input returns
        /// null. No filtered ids, or an exception, return spItemList unchanged with isNotNextResult
        /// still true.
        /// </summary>
        public IList<Sp_item> AutomaticCapFilter(IList<Sp_item> spItemList, bool isExcludeHistoryData, out bool isNotNextResult)
        {
            isNotNextResult = true;

            //处理系统初始化传进来的spItemList参数
            if (spItemList.Count <= 0)
            {
                return null;
            }

            IList<int> secIds = new List<int>();
            IList<int> filterItemIds = new List<int>();
            IList<Sp_item> resultSpItemList = new List<Sp_item> ();

            try
            {
                if (spItemList.Count > 0)
                {
                    int sysId = 0;
                    foreach (Sp_item spItem in spItemList)
                    {
                        if (sysId == 0)
                        {
                            sysId = spItem.Sysid;
                        }
                        secIds.Add(spItem.Id);
                    }

                    filterItemIds = SetKeyWordFilterItemPresenter.AutomaticFilterStart(sysId, secIds);
                    if (filterItemIds != null && filterItemIds.Count > 0)
                    {
                        DeleteFilterItems(filterItemIds);

                        foreach (Sp_item spItem in spItemList)
                        {
                            // For example, input ids 1, 2 and 3 with filtered id 2 give items 1
                            // and 3 and the message 成功抓取商品2条，失败0条。.
                            if (!filterItemIds.Contains(spItem.Id))
                            {
                                resultSpItemList.Add(spItem);
                            }
                        }

                        isNotNextResult = false;
                        _showDownloadItemsView.ShowItem("成功抓取商品" + resultSpItemList.Count + "条，失败0条。", _spItemService.GetList(), isExcludeHistoryData);
                        return resultSpItemList;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("自动智能过滤出现异常！" + ex);
            }

            return spItemList;
        }

        /// <summary>
        /// 重新开始
        /// </summary>
        public void OnRestart()
        {
            // Clears every stored item before returning to package selection.
            _spItemService.ClearAll();
            SelectPackagePresenter.Start();
        }

        /// <summary>
        /// 导出商品
        /// </summary>
        public void OnExportItem(SysEnumSnatch sysEnum, IList<Sp_item> itemList)
        {
            this.ExportPresenter.InitExport(sysEnum, itemList);
        }

        /// <summary>
        /// Explicit implementation that exposes the view as a WinForms UserControl. The as-cast
        /// yields null if the view is not one.
        /// </summary>
        System.Windows.Forms.UserControl IShowDownloadItemsPresenter.ShowDownloadItemsView
        {
            get
            {
                return this._showDownloadItemsView as UserControl;
            }
        }

        /// <summary>
        /// Returns to package selection without clearing stored items, unlike OnRestart.
        /// </summary>
        public void OnBeforeStep()
        {
            _spWaitDownloadItemService.GetList(CurrentLoginUser.UserName);
            SelectPackagePresenter.Start();
        }

        public void OnClearHistoryData()
        {
            _commonService.ClearHistoryData();
        }

        /// <summary>
        /// An item is kept only if none of its name, online key or code matches that field in any
        /// history record, and empty fields never count as a match. For example, an item whose code
        /// appears in history is dropped even when its name and online key are new.
        /// </summary>
        private List<Sp_item> GetNewSpItemListByHistoryData(IList<Sp_item> itemList)
        {
            List<Sp_item> newSpItemList = new List<Sp_item>();

            IList<Historydata> historyList = _commonService.GetAllHistoryData();

            List<string> onlineKeyList = new List<string>();
            List<string> itemNameList = new List<string>();
            List<string> itemCodeList = new List<string>();

            if (historyList != null && historyList.Count > 0)
            {
                foreach (Historydata historyData in historyList)
                {
                    if (!string.IsNullOrEmpty(historyData.Itemname))
                    {
                        itemNameList.Add(historyData.Itemname);
                    }
                    if (!string.IsNullOrEmpty(historyData.Onlinekey))
                    {
                        onlineKeyList.Add(historyData.Onlinekey);
                    }
                    if (!string.IsNullOrEmpty(historyData.Itemcode))
                    {
                        itemCodeList.Add(historyData.Itemcode);
                    }
                }
            }


            if (itemList != null && itemList.Count >= 0)
            {
                foreach (Sp_item spItem in itemList)
                {
                    if (string.IsNullOrEmpty(spItem.Name) || !itemNameList.Contains(spItem.Name))
                    {
                        if (string.IsNullOrEmpty(spItem.Onlinekey) || !onlineKeyList.Contains(spItem.Onlinekey))
                        {
                            if (string.IsNullOrEmpty(spItem.Code) || !itemCodeList.Contains(spItem.Code))
                            {
                                newSpItemList.Add(spItem);
                            }
                        }
                    }
                }
            }

            return newSpItemList;
        }

        /// <summary>
        /// A null or empty stored list replaces downloadMsg with an import-failure message. The
        /// view then shows either the full list or, when isExcludeHistoryData is true, only the
        /// items not found in history data.
        /// </summary>
        public void OnShowSpItemList(bool isExcludeHistoryData, string downloadMsg)
        {
            IList<Sp_item> itemList = _spItemService.GetList();

            if (itemList == null || itemList.Count == 0)
            {
                downloadMsg = "数据包导入失败，具体原因请查看日志。";
            }

            if (!isExcludeHistoryData)
            {
                _showDownloadItemsView.ShowItem(downloadMsg, itemList, isExcludeHistoryData);
                return;
            }
            else
            {
                List<Sp_item> newSpItemList = GetNewSpItemListByHistoryData(itemList);
                _showDownloadItemsView.ShowItem(downloadMsg, newSpItemList, isExcludeHistoryData);
                return;
            }
        }

        #region 导出处理
        /// <summary>
        /// 开始导出
        /// </summary>
        public void Export(string fileName)
        {
            // The bar runs from 0 to 100 with fixed texts. Both the first display and the first
            // update go through helpers that marshal to the thread owning ToolServer.InvokeLabel
            // when needed.
            ProgressBarViewEntity viewEntity = new ProgressBarViewEntity();
            viewEntity.CurValue = 0;
            viewEntity.MaxValue = 100;
            viewEntity.ProgressInfo = "正在导出......";
            viewEntity.TaskInfo = "导出数据";

            InitialAndShowInfo(viewEntity);
            ShowCurrentProgressInfo(viewEntity);

            //开启一个线程进行导出
            Thread thread = new Thread(new ParameterizedThreadStart(ExportData));
            // As a background thread, the export does not keep the process alive on exit. The
            // thread that starts it stays free to run the marshalled progress updates.
            thread.IsBackground = true;
            thread.Start(fileName);

        }

        /// <summary>
        /// 导出
        /// </summary>
        /// <param name="objFileName">文件名参数</param>
        private void ExportData(object objFileName)
        {
            string fileName = objFileName as string;
            try
            {
                ExportFileInfo info = new ExportFileInfo();
                string photoPath = string.Empty;
                if (!string.IsNullOrEmpty(fileName)  && fileName.Contains("."))
                {
                    photoPath = fileName.Substring(0, fileName.LastIndexOf('.'));
                }
                else
                {
                    photoPath = fileName;
                }

                info.fileName = fileName;
                info.photoPath = photoPath;
                info.isTaobao5 = true;
                info.PicOpeType = 1;

                this.ExportPackageService.ExportData(info);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                // On failure the screen is restarted here through EndUploadProgressSafe; on
                // success the completion event restarts it.
                this.EndUploadProgressSafe();
            }
        }

        /// <summary>
        /// 进度条初始化及显示更新情况
        /// </summary>
        /// <param name="viewEntity">数据实体</param>
        private void Intitial(ProgressBarViewEntity viewEntity)
        {
            // This and the other unsuffixed helpers call the progress presenter directly, so they
            // must run on the UI thread. The ...Info and ...Safe wrappers ensure that.
            this.ImportProgressPresenter.Intitial(viewEntity);
        }

        /// <summary>
        /// 安全线程显示进度条初始情况
        /// </summary>
        /// <param name="viewEntity">数据实体</param>
        private void IntitialInfo(ProgressBarViewEntity viewEntity)
        {
            // InvokeRequired is true when this runs on a thread other than the one that created
            // InvokeLabel. Invoke then runs Intitial on that thread and blocks until it returns.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                IntitialDel pDel = new IntitialDel(Intitial);
                ToolServer.InvokeLabel.Invoke(pDel, new object[] { viewEntity });
            }
            else
            {
                Intitial(viewEntity);
            }
        }

        /// <summary>
        /// 显示当前进度
        /// </summary>
        /// <param name="viewEntity">数据实体</param>
        private void ShowCurrentProgress(ProgressBarViewEntity viewEntity)
        {
            this.ImportProgressPresenter.ShowCurrentProgress(viewEntity);
        }

        /// <summary>
        /// 安全线程显示进度条当前情况
        /// </summary>
        /// <param name="viewEntity">数据实体</param>
        private void ShowCurrentProgressInfo(ProgressBarViewEntity viewEntity)
        {
            // Same marshalling as IntitialInfo, used for every progress update the export service
            // raises.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                ShowCurrentProgressDel pDel = new ShowCurrentProgressDel(ShowCurrentProgress);
                ToolServer.InvokeLabel.Invoke(pDel, new object[] { viewEntity });
            }
            else
            {
                ShowCurrentProgress(viewEntity);
            }
        }

        /// <summary>
        /// 初始化显示进度条初始情况
        /// </summary>
        /// <param name="viewEntity">数据实体</param>
        private void InitialAndShow(ProgressBarViewEntity viewEntity)
        {
            this.ImportProgressPresenter.InitialAndShow(viewEntity);
        }

        /// <summary>
        /// 安全线程初始化显示进度条初始情况
        /// </summary>
        /// <param name="viewEntity">数据实体</param>
        private void InitialAndShowInfo(ProgressBarViewEntity viewEntity)
        {
            // Same marshalling, but it routes to InitialAndShow through the IntitialDel type,
            // which fits because both take one ProgressBarViewEntity.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                IntitialDel pDel = new IntitialDel(InitialAndShow);
                ToolServer.InvokeLabel.Invoke(pDel, new object[] { viewEntity });
            }
            else
            {
                InitialAndShow(viewEntity);
            }
        }

        #region Delegates
        /// <summary>
        /// 初始化进度条委托
        /// </summary>
        /// <param name="viewEntity">数据实体</param>
        private delegate void IntitialDel(ProgressBarViewEntity viewEntity);

        /// <summary>
        /// 显示进度条委托
        /// </summary>
        /// <param name="viewEntity">数据实体</param>
        private delegate void ShowCurrentProgressDel(ProgressBarViewEntity viewEntity);

        /// <summary>
        /// 结束进度条委托
        /// </summary>
        private delegate void EndUploadProgressDel();

        /// <summary>
        /// Ends an export by calling Start on the UI thread, which marks the last step and reloads
        /// the item list. Both the completion event and the failure path in ExportData come here.
        /// </summary>
        private void EndUploadProgressSafe()
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                EndUploadProgressDel callback = new EndUploadProgressDel(EndUploadProgress);
                ToolServer.InvokeLabel.Invoke(callback);
            }
            else
            {
                EndUploadProgress();
            }
        }
        private void EndUploadProgress()
        {
            //上传完成之后，进行下一步，重新开始
            this.Start();
        }


        /// <summary>
        /// The export service raises this during ExportData, which runs on the background thread,
        /// so the update goes through the Invoke-aware helper.
        /// </summary>
        private void _exportPackageService_ProgressChanged(ProgressBarViewEntity viewEntity)
        {
            ShowCurrentProgressInfo(viewEntity);
        }

        /// <summary>
        /// Completion restarts the screen whatever the success and failure counts are.
        /// </summary>
        private void _exportPackageService_IExportCompleted(int successCount, int failureCount)
        {
            EndUploadProgressSafe();
        }


        /// <summary>
        /// Online keys are looked up before the items are deleted, and only for ids that still
        /// resolve to an item with a non-empty key. Those download entries are deleted first. Then
        /// every given id, including any with no item, is passed to DeleteItemList.
        /// </summary>
        private void DeleteFilterItems(IList<int> itemIds)
        {
            IList<string> onlinekeys = new List<string>();

            Sp_item spItem;
            foreach (var itemid in itemIds)
            {
                spItem = _spItemService.GetSpItemById(itemid);
                if (spItem != null && !string.IsNullOrEmpty(spItem.Onlinekey))
                {
                    onlinekeys.Add(spItem.Onlinekey);
                }
            }

            _spWaitDownloadItemService.DeleteDownloadItems(onlinekeys);

            _spItemService.DeleteItemList(itemIds);
        }

        #endregion
        #endregion
        #endregion
    }
}
