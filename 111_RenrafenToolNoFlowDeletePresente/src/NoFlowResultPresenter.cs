/*
 * Drives the result step of the no-flow delete tool. It records the selected items as pending
 * downloads, downloads them group by group, then exports them to a CSV file and a photo folder,
 * possibly split into numbered batches. Control moves through events: DownLoadItemList queues
 * groups by Sysid, and each DownloadEnd starts the next group until the last one triggers
 * OnExport. Each IExportCompleted then either starts the next batch or finishes the run. The batch
 * size, the batch counter _exportCount and the selection _selectItemList are shared by these
 * handlers, so DownLoadItemList must run first to set them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.Tool.NoFlowDelete.IPresenter;
using Renrafen.Tool.NoFlowDelete.IView;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.NoFlowDelete.IService;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Download.ViewEntity;
using Renrafen.Tool.NoFlowDelete.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Download.IService;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.Download.Register;
using Renrafen.Tool.ComModule.Export.IService;
using Renrafen.Tool.ComModule.Export.ViewEntity;
using Renrafen.Tool.NoFlowDelete.ViewEntity;
using Renrafen.Tool.NoFlowDelete.DbEntity;
using Renrafen.CommonUtil;
using DevExpress.XtraEditors;

namespace Renrafen.Tool.NoFlowDelete.Presenter
{
    public class NoFlowResultPresenter : INoFlowResultPresenter, IPresenterBase
    {
        private INoFlowResultView _noFlowResultView;
        private ISpWaitDownloadItemService _downloadItemService;
        /// <summary>
        /// Groups still waiting to download, each keyed by Sysid with that group's Onlinekey
        /// values; StartDownLoad fills it and service_DownloadEnd takes one group per finished
        /// download.
        /// </summary>
        private Queue<KeyValuePair<int, List<string>>> _taskQueue;
        private ISpWaitDownloadItemService _waitDownService;
        private IDownloadDetailService _downloadDetailService;
        private IExportPackageService _exportPackageService;
        private ISpItemService _spItemService;
        /// <summary>
        /// Selection from the last non-empty DownLoadItemList call; export batches index into it by
        /// position, so its order decides which items fall into which batch.
        /// </summary>
        private IList<Sp_waitDownloadItem> _selectItemList;
        private INoFlowResultService _noFlowResultService;
        /// <summary>
        /// Items per export batch; DownLoadItemList overwrites it with 500 or 5000 from the isFenpi
        /// setting before each run.
        /// </summary>
        private int _maxPackageCount = 5000;
        /// <summary>
        /// Count of export batches started; OnExport increments it before choosing its slice, so
        /// during a batch it holds that batch's 1-based number.
        /// </summary>
        private int _exportCount;

        private IStartNoFlowPresenter _startNoFlowPresenter;
        private IMainNoFlowDeletePresenter _mainNoFlowPresenter;

        /// <summary>
        /// Links the view back to this presenter and gives each injected service the tool code
        /// before any query. downloadItemService and waitDownService share one interface, and both
        /// are configured.
        /// </summary>
        public NoFlowResultPresenter(INoFlowResultView noFlowResultView, INoFlowResultService noFlowResultService, ISpWaitDownloadItemService downloadItemService, ISpWaitDownloadItemService waitDownService, IExportPackageService exportPackageService, ISpItemService spItemService)
        {
            _noFlowResultView = noFlowResultView;
            _noFlowResultView.Presenter = this;
            _noFlowResultService = noFlowResultService;
            _noFlowResultService.ToolCode = CommonData.ToolCode;
            _downloadItemService = downloadItemService;
            _downloadItemService.ToolCode = CommonData.ToolCode;
            _waitDownService = waitDownService;
            _waitDownService.ToolCode = CommonData.ToolCode;
            _exportPackageService = exportPackageService;
            _exportPackageService.ToolCode = CommonData.ToolCode;
            _spItemService = spItemService;
            _spItemService.ToolCode = CommonData.ToolCode;
        }

        /// <summary>
        /// Resolved through ObjectGetter on first read and then cached; assigning a value replaces
        /// the lookup.
        /// </summary>
        public IStartNoFlowPresenter StartNoFlowPresenter
        {
            get
            {
                if ( _startNoFlowPresenter == null)
                {
                    _startNoFlowPresenter = ObjectGetter.GetPresenter<IStartNoFlowPresenter>();
                }
                return _startNoFlowPresenter;
            }
            set { _startNoFlowPresenter = value; }
        }
        /// <summary>
        /// Same lazy lookup as StartNoFlowPresenter, for the main presenter used by BeforeStep and
        /// GetDownloadShop.
        /// </summary>
        public IMainNoFlowDeletePresenter MainNoFlowPresenter
        {
            get
            {
                if (_mainNoFlowPresenter == null)
                {
                    _mainNoFlowPresenter = ObjectGetter.GetPresenter<IMainNoFlowDeletePresenter>();
                }
                return _mainNoFlowPresenter;
            }
            set { _mainNoFlowPresenter = value; }
        }

        #region INoFlowResultPresenter 成员
        public void ShowView(List<ItemSycmViewEntity> sycmItemList)
        {
            _noFlowResultView.ShowView(sycmItemList);
        }
        public IList<Sp_itemList> GetSpItemList(int status)
        {
            return _noFlowResultService.GetSpItemList(status);
        }
        public void UpdateStateSpItemList(string itemIds, int state)
        {
            _noFlowResultService.UpdateStateSpItemList(itemIds, state);
        }
        public void DeleteSpItenListByIds(string itemIds)
        {
            _noFlowResultService.DeleteSpItenListByIds(itemIds);
        }
        /// <summary>
        /// Returns to shop selection by showing the start presenter's main view.
        /// </summary>
        public void ToggleShop()
        {
            StartNoFlowPresenter.ShowMainView();
        }
        public void DeleteSpItemList()
        {
            _noFlowResultService.DeleteSpItemList();
        }
        public void DeleteAll()
        {
            //清理wait_download_item表
            _noFlowResultService.ClearAll();
        }
        public void DeleteWaitDown()
        {
            //清理sp_waitDonwloadItem表
            _waitDownService.DeleteAll();
        }
        /// <summary>
        /// Goes back one step by restarting the main presenter.
        /// </summary>
        public void BeforeStep()
        {
            MainNoFlowPresenter.Start();
        }
        #endregion

        /// <summary>
        /// 下载商品页面
        /// </summary>
        public bool DownLoadItemList(IList<Sp_waitDownloadItem> itemList)
        {
            // Only a non-empty selection resets state and is recorded; a null or empty one goes
            // straight to StartDownLoad, which queues nothing, and the method still returns true.
            if (itemList != null && itemList.Count > 0)
            {
                // In split mode (isFenpi set) exports go out in batches of 500 items, otherwise in
                // batches of 5000.
                if (DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", CommonData.ToolCode, "isFenpi", "")))
                {
                    _maxPackageCount = 500;
                }
                else
                {
                    _maxPackageCount = 5000;
                }
                _exportCount = 0;
                // The pending table is emptied so it holds only this selection for the run.
                _waitDownService.DeleteAll();
                _selectItemList = itemList;
                IList<Sp_item> spItemList = _spItemService.GetList();
                List<Sp_item> sp_ItemList = new List<Sp_item>(spItemList);
                Sp_item item;
                foreach (Sp_waitDownloadItem model in itemList)
                {
                    // Downloadstate becomes 1 when a local Sp_item has the same Onlinekey,
                    // otherwise 0. Each row carries the current user's name, which later
                    // UpdateByUserName calls match on.
                    item = sp_ItemList.Find(p => p.Onlinekey == model.Onlinekey);

                    model.Sszgusername = CurrentLoginUser.UserName;
                    if (item != null)
                    {
                        model.Downloadstate = 1;
                    }
                    else
                    {
                        model.Downloadstate = 0;
                    }
                    _downloadItemService.Add(model);
                }
            }
            StartDownLoad(itemList);

            return true;
        }

        private void StartDownLoad(IList<Sp_waitDownloadItem> itemList)
        {
            var dataDic = new Dictionary<int, List<string>>();
            var countDic = new Dictionary<int, int>();
            _taskQueue = new Queue<KeyValuePair<int, List<string>>>();
            if (itemList != null)
            {
                for (int i=0;i<itemList.Count;i++)
                {
                    if (countDic.ContainsKey(itemList[i].Sysid))
                    {
                        countDic[itemList[i].Sysid] = countDic[itemList[i].Sysid] + 1;
                    }
                    else
                    {
                        countDic[itemList[i].Sysid] = 1;
                    }
                }
            }
            else
            {
                itemList = new List<Sp_waitDownloadItem>();
            }
            
            // Groups the Onlinekey values by Sysid, e.g. items with Sysid 1, 1, 2 give two tasks:
            // 1 with two keys and 2 with one key.
            foreach (Sp_waitDownloadItem model in itemList)
            {
                if (dataDic.ContainsKey(model.Sysid))
                {
                    dataDic[model.Sysid].Add(model.Onlinekey);
                }
                else
                {
                    List<string> onlinekeyList = new List<string>();
                    onlinekeyList.Add(model.Onlinekey);
                    dataDic.Add(model.Sysid, onlinekeyList);
                }               
            }
            foreach (KeyValuePair<int, List<string>> task in dataDic)
            {
                _taskQueue.Enqueue(task);
            }

            // Only the first group starts here; the rest wait for service_DownloadEnd, so
            // downloads run one at a time.
            if (_taskQueue != null && _taskQueue.Count > 0)
            {
                KeyValuePair<int, List<string>> task = _taskQueue.Dequeue();
                StartTask(task);
            }
        }

        /// <summary>
        /// Only Sysid 1 maps to a download service: the Taobao one, with a source shop of Sysid 1
        /// and Id 0. A task with any other key subscribes nothing and starts no download.
        /// </summary>
        private void StartTask(KeyValuePair<int, List<string>> task)
        {
            IDownloadDetailService iDownloadDetailService = null;
            DownloadItemInfoViewEntity viewEntity = new DownloadItemInfoViewEntity();
            viewEntity.RecordDownload = true;   //用于记录图片下载时的sucReqID（成功请求id）
            if (task.Key == 1)
            {
                viewEntity.SourceShop = new Sys_shop() { Sysid = 1, Id = 0 };
                iDownloadDetailService = GetDownloadDetailService(DownloadDetailEnum.TaobaoDownloadDetailService);
            }
            if (iDownloadDetailService != null)
            {
                // Handlers go on the service instance resolved for this task, so this group's
                // progress and completion arrive through the two handlers below.
                iDownloadDetailService.DownloadItemInfoProgressChanged += new Renrafen.Tool.ComModule.Download.IService.ProgressChangedEventHandler(service_DownloadItemInfoProgressChanged);
                iDownloadDetailService.DownloadEnd += new DownloadEndEventHandler(service_DownloadEnd);                
                iDownloadDetailService.ToolCode = CommonData.ToolCode;
                iDownloadDetailService.StartDownload(viewEntity);
            }
        }

        /// <summary>
        /// Resolves the service by the enum member's name and keeps the latest result in
        /// _downloadDetailService.
        /// </summary>
        public IDownloadDetailService GetDownloadDetailService(DownloadDetailEnum downloadDetailEnum)
        {
            _downloadDetailService = ObjectGetter.GetServiceByName<IDownloadDetailService>(downloadDetailEnum.ToString());
            return _downloadDetailService;
        }

        private void service_DownloadEnd(DownloadEndViewEntity viewEntity)
        {
            try
            {
                // While groups remain, the end of one download starts the next; export begins only
                // after the last group.
                if (_taskQueue != null && _taskQueue.Count > 0)
                {
                    KeyValuePair<int, List<string>> task = _taskQueue.Dequeue();
                    StartTask(task);
                }
                else
                {
                    _noFlowResultView.InitialProgressBar("正在导出商品，请稍后...", 100, 0);

                    // Copies Code from each status-0 Sp_itemList row into the Sp_item with the
                    // same Onlinekey and saves it. Items without a match keep their Code, and
                    // nothing is copied if either list is empty.
                    IList<Sp_item> spItemList = _spItemService.GetList();
                    IList<Sp_itemList> spItemList_List = GetSpItemList(0);
                    if (spItemList != null && spItemList.Count > 0 && spItemList_List != null && spItemList_List.Count > 0)
                    {
                        //有数据，添加
                        List<Sp_itemList> spItemListCopy = new List<Sp_itemList>(spItemList_List);                      
                        Sp_itemList item;
                        foreach (Sp_item model in spItemList)
                        {
                                item = spItemListCopy.Find(p => p.Onlinekey == model.Onlinekey);
                                if (item != null)
                                {
                                    model.Code = item.Code;
                                    _noFlowResultService.UpdateSpItem(model);
                                }
                        }
                    }
                    // Marks this user's pending rows with state 1 before exporting.
                    _waitDownService.UpdateByUserName(CurrentLoginUser.UserName, 1);
                    // Settings are read at this point, so the export uses whatever is configured
                    // when downloading ends.
                    string filePath = ToolServer.ConfigData.GetUserConfig("AppConfig", CommonData.ToolCode, "fileName", "");
                    string photoPath = ToolServer.ConfigData.GetUserConfig("AppConfig", CommonData.ToolCode, "photoPath", "");
                    bool isTaobao5 = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", CommonData.ToolCode, "isTaobao5", ""));
                    int picOpeType = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", CommonData.ToolCode,"picOpeType", ""));
                    OnExport(filePath, photoPath, isTaobao5, picOpeType);
                }
            }
            catch (Exception ex)
            {
                // Any exception from either branch is logged and not rethrown to the download
                // service raising the event.
                Renrafen.CommonUtil.Log.WriteLog(ex);
            }
        }

        /// <summary>
        /// Copies the four fields of the download module's progress entity into the tool's own
        /// progress entity for the view.
        /// </summary>
        private void service_DownloadItemInfoProgressChanged(Renrafen.Tool.ComModule.Download.ViewEntity.ProgressBarViewEntity viewEntity)
        {
            Renrafen.Tool.NoFlowDelete.ViewEntity.ProgressBarViewEntity newViewEntity = new Renrafen.Tool.NoFlowDelete.ViewEntity.ProgressBarViewEntity();
            newViewEntity.CurValue = viewEntity.CurValue;
            newViewEntity.MaxValue = viewEntity.MaxValue;
            newViewEntity.ProgressInfo = viewEntity.ProgressInfo;
            newViewEntity.TaskInfo = viewEntity.TaskInfo;
            _noFlowResultView.ShowCurrentProgress(newViewEntity);
        }

        private void service_ExportEnd(int successCount, int failureCount)
        {
            // Handlers come off first because OnExport adds them again for every batch. Without
            // this, each later batch would raise every event once more for each earlier batch.
            _exportPackageService.ProgressChanged -= new Renrafen.Tool.ComModule.Export.IService.ProgressChangedEventHandler(service_ExportProgressChanged);
            _exportPackageService.IExportCompleted -= new ImportCompletedEventHandler(service_ExportEnd);

            // More batches remain while batch size times batches done is below the selection size.
            // With 500 per batch and 1,200 selected, 500 and 1,000 are below, so batches 2 and 3
            // follow, and 1,500 ends the run. _exportCount is not yet incremented, hence the +1 in
            // the text.
            if (_maxPackageCount * _exportCount < _selectItemList.Count)
            {
                _noFlowResultView.InitialProgressBar("正在导出第" + (_exportCount + 1) + "批商品，请稍后...", 100, 0);
                _waitDownService.UpdateByUserName(CurrentLoginUser.UserName, 1);
                // The base path is read again from settings for each batch, so OnExport appends
                // exactly one suffix such as "-2" rather than stacking them.
                string filePath = ToolServer.ConfigData.GetUserConfig("AppConfig", CommonData.ToolCode, "fileName", "");
                string photoPath = ToolServer.ConfigData.GetUserConfig("AppConfig", CommonData.ToolCode, "photoPath", "");
                bool isTaobao5 = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", CommonData.ToolCode, "isTaobao5", ""));
                int picOpeType = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", CommonData.ToolCode, "picOpeType", ""));
                OnExport(filePath, photoPath, isTaobao5, picOpeType);
            }
            else
            {
                // Last batch done: the progress bar is hidden before the completion message.
                _noFlowResultView.HideProgressBar();
                //成功导出档案
                XtraMessageBox.Show("导出完成");
            }
        }

        private void service_ExportProgressChanged(Renrafen.Tool.ComModule.Export.ViewEntity.ProgressBarViewEntity viewEntity)
        {
            Renrafen.Tool.NoFlowDelete.ViewEntity.ProgressBarViewEntity newView = new Renrafen.Tool.NoFlowDelete.ViewEntity.ProgressBarViewEntity();
            newView.CurValue = viewEntity.CurValue;
            newView.MaxValue = viewEntity.MaxValue;
            newView.ProgressInfo = viewEntity.ProgressInfo;
            // In split mode the task text names the current batch; OnExport has already
            // incremented _exportCount, so no +1 is needed here.
            if (DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", CommonData.ToolCode, "isFenpi", "")))
            {
                newView.TaskInfo = "正在导出第" + _exportCount + "批商品，请稍后...";
            }
            else
            {
                newView.TaskInfo = viewEntity.TaskInfo;
            }
            _noFlowResultView.ShowCurrentProgress(newView);
        }

        private void OnExport(string filePath, string photoPath, bool isTaobao5, int picOpeType)
        {
            // Every export targets Taobao.
            SysEnum sysEnum = SysEnum.淘宝;

            IList<Sp_item> spItemList = _spItemService.GetList();
            List<int> list = new List<int>();
            List<Sp_item> spItemList_List = null;
            if (_selectItemList != null && _selectItemList.Count > 0)
            {
                spItemList_List = new List<Sp_item>(spItemList);
                _exportCount++;
                if (spItemList_List != null && spItemList_List.Count > 0)
                {
                    int count = 0;
                    bool isFenpi = false;
                    Sp_item item;
                    // Batch n starts at index (n-1) * _maxPackageCount. Once count exceeds the
                    // batch size, more items follow and the run counts as split. Selected items
                    // without a local Sp_item are skipped but still use a slot. E.g. with 501
                    // selected and batches of 500, batch 1 reads indexes 0 to 499 and breaks at
                    // 500, and batch 2 reads index 500 alone.
                    for (int i = (_exportCount - 1) * _maxPackageCount; i < _selectItemList.Count; i++)
                    {
                        count++;
                        if (_maxPackageCount < count)
                        {
                            isFenpi = true;
                            break;
                        }
                        item = spItemList_List.Find(p => p.Onlinekey == _selectItemList[i].Onlinekey);
                        if (item != null)
                        {
                            list.Add(item.Id);
                        }
                    }
                    // Numbered names are used when the run is split: the first batch only when it
                    // had to break, every later batch always. Exactly 500 items at batch size 500
                    // stay unnumbered.
                    if (_exportCount > 1 || isFenpi)
                    {
                        // The unnumbered photo folder is removed only when it exists and is empty,
                        // since each batch here writes to a numbered folder instead.
                        if (System.IO.Directory.Exists(photoPath) && System.IO.Directory.GetFileSystemEntries(photoPath).Length == 0)
                        {
                            System.IO.Directory.Delete(photoPath);
                        }
                        // The text before the last ".csv" gets "-n.csv", e.g. out.csv becomes
                        // out-2.csv for batch 2. filePath must contain ".csv"; otherwise
                        // LastIndexOf returns -1 and Substring throws.
                        filePath = filePath.Substring(0, filePath.LastIndexOf(".csv")) + "-" + _exportCount + ".csv";
                        photoPath = photoPath + "-" + _exportCount;
                    }
                }
            }
            // Subscribed per batch and removed in service_ExportEnd, which then decides whether
            // another batch follows.
            _exportPackageService.ProgressChanged += new Renrafen.Tool.ComModule.Export.IService.ProgressChangedEventHandler(service_ExportProgressChanged);
            _exportPackageService.IExportCompleted += new ImportCompletedEventHandler(service_ExportEnd);
            // With no selection, list stays empty and filePath unchanged, yet the export still
            // starts.
            _exportPackageService.StartExport(sysEnum, list, filePath, photoPath, isTaobao5, picOpeType);
        }

        /// <summary>
        /// Passes through to the main presenter, which is resolved lazily.
        /// </summary>
        public Sp_downloadShop GetDownloadShop()
        {
            return MainNoFlowPresenter.GetDownloadShop();
        }
    }
}
