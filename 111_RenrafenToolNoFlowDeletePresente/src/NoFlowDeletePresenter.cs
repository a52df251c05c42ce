/*
 * Fetches a selected set of items source by source, then exports them to a CSV file and a photo
 * folder in numbered batches when the set is large. DownLoadItemList records the selection in the
 * wait-download table and calls StartDownLoad, which queues the online keys grouped by Sysid and
 * starts the first group. Each DownloadEnd starts the next queued group or, once the queue is
 * empty, copies codes onto fetched items and calls OnExport. Each export's completion handler
 * starts the next batch or closes the progress bar, with _exportCount and _maxPackageCount as the
 * shared batch state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.NoFlowDelete.IView;
using Renrafen.Tool.NoFlowDelete.IPresenter;
using Renrafen.Tool.NoFlowDelete.IService;
using Renrafen.Tool.NoFlowDelete.Common;
using Renrafen.Tool.NoFlowDelete.ViewEntity;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.Export.IService;
using Renrafen.Tool.ComModule.Export.ViewEntity;
using Renrafen.Tool.ComModule.Download.IService;
using Renrafen.Tool.ComModule.Download.ViewEntity;
using Renrafen.Tool.ComModule.Download.Register;
using Renrafen.Tool.NoFlowDelete.DbEntity;
using Renrafen.ToolBox.DbEntity;
using System.IO;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.NoFlowDelete.Presenter
{
    public class NoFlowDeletePresenter : INoFlowDeletePresenter
    {
        private ISpWaitDownloadItemService _downloadItemService;
        private INoFlowDeleteView _noFlowDeleteView;
        private INoFlowDeleteService _noFlowDeleteService;
        /// <summary>
        /// Holds one entry per Sysid with that source's online keys; rebuilt by StartDownLoad and
        /// drained one entry per finished download in service_DownloadEnd.
        /// </summary>
        private Queue<KeyValuePair<int, List<string>>> _taskQueue;
        private ISpWaitDownloadItemService _waitDownService;
        private IDownloadDetailService _downloadDetailService;
        private IExportPackageService _exportPackageService;
        private ISpItemService _spItemService;
        private IList<Sp_waitDownloadItem> _selectItemList;
        /// <summary>
        /// _exportCount is the 1-based number of the batch last started by OnExport and is reset to
        /// 0 for each new selection; _maxPackageCount is the batch size, 5000 by default or 500
        /// when the isFenpi setting is true.
        /// </summary>
        private int _exportCount;//导出次数
        private int _maxPackageCount = 5000;//最大导出数量
        public NoFlowDeletePresenter(INoFlowDeleteView noFlowDeleteView, INoFlowDeleteService noFlowDeleteService,
            ISpWaitDownloadItemService downloadItemService, ISpWaitDownloadItemService waitDownService,
            IExportPackageService exportPackageService, ISpItemService spItemService)
        {
            _noFlowDeleteView = noFlowDeleteView;
            _noFlowDeleteView.Presenter = this;
            _noFlowDeleteService = noFlowDeleteService;
            _noFlowDeleteService.ToolCode = CommonData.ToolCode;
            _downloadItemService = downloadItemService;
            _downloadItemService.ToolCode = CommonData.ToolCode;
            _waitDownService = waitDownService;
            _waitDownService.ToolCode = CommonData.ToolCode;
            _exportPackageService = exportPackageService;
            _exportPackageService.ToolCode = CommonData.ToolCode;
            _spItemService = spItemService;
            _spItemService.ToolCode = CommonData.ToolCode;
        }

        public void Start()
        {
            _noFlowDeleteView.ShowView();
        }

        public void AddSpItemList(IList<Sp_itemList> itemList)
        {
            _noFlowDeleteService.AddSpItemList(itemList);
        }

        public IList<Sp_itemList> GetSpItemList()
        {
            return _noFlowDeleteService.GetSpItemList();
        }

        public void DeleteSpItemList()
        {
            _noFlowDeleteService.DeleteSpItemList();
        }

        public void DeleteSpItenListByIds(string itemIds)
        {
            _noFlowDeleteService.DeleteSpItenListByIds(itemIds);
        }

        public void UpdateStateSpItemList(string itemIds, int state)
        {
            _noFlowDeleteService.UpdateStateSpItemList(itemIds, state);
        }

        /// <summary>
        /// 抓取商品
        /// </summary>
        public bool DownLoadItemList(IList<Sp_waitDownloadItem> itemList)
        {
            // A null or empty list skips the recording step, but StartDownLoad below is still
            // called, and the method returns true whenever it completes.
            if (itemList != null && itemList.Count > 0)
            {
                if (DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", CommonData.ToolCode, "isFenpi", "")))
                {
                    _maxPackageCount = 500;
                }
                else
                {
                    _maxPackageCount = 5000;
                }
                // Resetting the counter and clearing the wait-download table first keeps batch
                // numbering and stored rows from an earlier selection out of this run.
                _exportCount = 0;
                _waitDownService.DeleteAll();
                _selectItemList = itemList;
                // The fetched-item table is copied into a List so Find can match by Onlinekey; an
                // item already there gets Downloadstate 1, any other gets 0, and each is tagged
                // with the logged-in user's name before it is stored.
                IList<Sp_item> spItemList = _spItemService.GetList();
                List<Sp_item> spItemList2 = new List<Sp_item>(spItemList);
                Sp_item spItem;
                foreach (Sp_waitDownloadItem item in itemList)
                {
                    //已抓图的, 默认 一包不抓图
                    spItem = spItemList2.Find(p => p.Onlinekey == item.Onlinekey);
                    item.Sszgusername = CurrentLoginUser.UserName;
                    if (spItem != null)
                    {
                        item.Downloadstate = 1;
                    }
                    else
                    {
                        item.Downloadstate = 0;
                    }
                    _downloadItemService.Add(item);
                }
            }
            StartDownLoad(itemList);
            return true;
        }

        /// <summary>
        /// 开始下载
        /// </summary>
        private void StartDownLoad(IList<Sp_waitDownloadItem> itemList)
        {
            // Online keys are grouped by Sysid, one list per source, and each group becomes one
            // queue entry; for keys A and B from Sysid 1 and C from Sysid 2 the queue holds {1:
            // [A, B]} and {2: [C]}.
            Dictionary<int, List<string>> keyValues = new Dictionary<int, List<string>>();
            Dictionary<int, int> shopItemCounts = new Dictionary<int, int>();
            _taskQueue = new Queue<KeyValuePair<int, List<string>>>();
            if (itemList != null)
            {
                for (int i = 0; i < itemList.Count; i++)
                {
                    if (shopItemCounts.ContainsKey(itemList[i].Sysid))
                    {
                        shopItemCounts[itemList[i].Sysid] = shopItemCounts[itemList[i].Sysid] + 1;
                    }
                    else
                    {
                        shopItemCounts[itemList[i].Sysid] = 1;
                    }
                }
            }
            else
            {
                itemList = new List<Sp_waitDownloadItem>();
            }
            foreach (Sp_waitDownloadItem item in itemList)
            {
                if (keyValues.ContainsKey(item.Sysid))
                {
                    keyValues[item.Sysid].Add(item.Onlinekey);
                }
                else
                {
                    List<string> onlinekeys = new List<string>();
                    onlinekeys.Add(item.Onlinekey);
                    keyValues.Add(item.Sysid, onlinekeys);
                }
            }
            foreach (KeyValuePair<int, List<string>> pair in keyValues)
            {
                _taskQueue.Enqueue(pair);
            }
            // Only the first group is started here; the rest are started one at a time from
            // service_DownloadEnd, so each group waits for the previous download to end.
            if (_taskQueue != null && _taskQueue.Count > 0)
            {
                KeyValuePair<int, List<string>> task = _taskQueue.Dequeue();
                StartTask(task);
            }

        }

        /// <summary>
        /// 开始下载任务
        /// </summary>
        /// <param name="task"></param>
        private void StartTask(KeyValuePair<int, List<string>> task)
        {
            // Only key 1 is handled: it gets a third-party source shop with Sysid 1 and Id 0 and
            // the third-party item download service; for any other key detailService stays null
            // and no download is started.
            IDownloadDetailService detailService = null;
            DownloadItemInfoViewEntity viewEntity = new DownloadItemInfoViewEntity();
            viewEntity.RecordDownload = true;
            if (task.Key == 1)
            {
                viewEntity.SourceShop = new Sys_shop { Sysid = 1, Id = 0 };//来源店铺为第三方
                detailService = GetDownloadDetailService(DownloadDetailEnum.Service_ThirdPartyItem);
            }
            // Handlers are attached before StartDownload so that events raised during the download
            // reach this presenter; RecordDownload was set on the view entity for this run.
            if (detailService != null)
            {
                detailService.DownloadItemInfoProgressChanged += new Renrafen.Tool.ComModule.Download.IService.ProgressChangedEventHandler(service_DownloadItemInfoProgressChanged);
                detailService.DownloadEnd += new DownloadEndEventHandler(service_DownloadEnd);
                detailService.ToolCode = CommonData.ToolCode;
                detailService.StartDownload(viewEntity);
            }

        }

        /// <summary>
        /// 获取详情服务
        /// </summary>
        /// <param name="downloadDetailEnum"></param>
        /// <returns></returns>
        public IDownloadDetailService GetDownloadDetailService(DownloadDetailEnum downloadDetailEnum)
        {
            // Looks the service up by the enum member's name and also keeps it in
            // _downloadDetailService, replacing any earlier one.
            _downloadDetailService = ObjectGetter.GetServiceByName<IDownloadDetailService>(downloadDetailEnum.ToString());
            return _downloadDetailService;
        }

        private void service_DownloadEnd(DownloadEndViewEntity viewEntity)
        {
            try
            {
                // Each DownloadEnd dequeues at most one task, so the queue drives the groups in
                // sequence, and the export phase begins only when it is empty.
                if (_taskQueue != null && _taskQueue.Count > 0)
                {
                    var task = _taskQueue.Dequeue();
                    StartTask(task);
                }
                else
                {
                    _noFlowDeleteView.InitialProgressBar("正在导出商品，请稍后...", 100, 0);
                    IList<Sp_item> itemList = _spItemService.GetList();
                    IList<Sp_itemList> spItemList = GetSpItemList();
                    // For each fetched item whose Onlinekey also appears in the item list, the
                    // list entry's Code is copied onto it and saved, so the export carries those
                    // codes; unmatched items keep their own Code.
                    if (itemList != null && itemList.Count > 0 && spItemList != null && spItemList.Count > 0)
                    {
                        List<Sp_itemList> spItemList2 = new List<Sp_itemList>(spItemList);
                        Sp_itemList spItem;
                        foreach (var item in itemList)
                        {
                            spItem = spItemList2.Find(p => p.Onlinekey == item.Onlinekey);
                            if (spItem != null)
                            {
                                item.Code = spItem.Code;
                                _noFlowDeleteService.UpdateSpItem(item);
                            }
                        }
                    }
                    // Marks the current user's wait-download rows with 1 before export, then reads
                    // the output file name, photo folder, the isTaobao5 flag and picOpeType from
                    // the user's AppConfig settings.
                    _waitDownService.UpdateByUserName(CurrentLoginUser.UserName, 1);
                    string filePath = ConfigData.GetUserConfig("AppConfig", CommonData.ToolCode, "fileName", "");
                    string photoPath = ConfigData.GetUserConfig("AppConfig", CommonData.ToolCode, "photoPath", "");
                    bool isTaobao5 = DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", CommonData.ToolCode, "isTaobao5", ""));//是否是淘宝片库
                    int picOpeType = DataConvert.ToInt(ConfigData.GetUserConfig("AppConfig", CommonData.ToolCode, "picOpeType", ""));//处理图片方式
                    OnExport(filePath, photoPath, isTaobao5, picOpeType);
                }
            }
            catch (Exception e)
            {
                // Any exception in this handler is logged and not rethrown.
                Log.WriteLog(e);
            }

        }

        private void service_DownloadItemInfoProgressChanged(Renrafen.Tool.ComModule.Download.ViewEntity.ProgressBarViewEntity viewEntity)
        {
            // The download module's progress entity is copied field by field into this tool's own
            // progress entity, which is the type the view's ShowCurrentProgress takes.
            Renrafen.Tool.NoFlowDelete.ViewEntity.ProgressBarViewEntity p = new Renrafen.Tool.NoFlowDelete.ViewEntity.ProgressBarViewEntity();
            p.CurValue = viewEntity.CurValue;
            p.MaxValue = viewEntity.MaxValue;
            p.ProgressInfo = viewEntity.ProgressInfo;
            p.TaskInfo = viewEntity.TaskInfo;
            _noFlowDeleteView.ShowCurrentProgress(p);
        }

        private void service_ExportEnd(int successCount, int failureCount)
        {
            // The handlers are removed first because OnExport adds them again for every batch;
            // without this, each later batch would raise progress and completion once more per
            // earlier batch. Removing with a new delegate works because delegates compare equal by
            // target and method.
            _exportPackageService.ProgressChanged -= new Renrafen.Tool.ComModule.Export.IService.ProgressChangedEventHandler(service_ExportProgressChanged);
            _exportPackageService.IExportCompleted -= new ImportCompletedEventHandler(service_ExportEnd);
            // Another batch follows while fewer items have been covered than were selected: with
            // 500 per batch and 1200 selected, 500×1 and 500×2 are below 1200 so batches 2 and 3
            // start, and 500×3 = 1500 ends the run.
            if (_maxPackageCount * _exportCount < _selectItemList.Count)
            {
                _noFlowDeleteView.InitialProgressBar("正在导出第" + (_exportCount + 1) + "批商品，请稍后...", 100, 0);
                _waitDownService.UpdateByUserName(CurrentLoginUser.UserName, 1);
                string filePath = ConfigData.GetUserConfig("AppConfig", CommonData.ToolCode, "fileName", "");
                string photoPath = ConfigData.GetUserConfig("AppConfig", CommonData.ToolCode, "photoPath", "");
                bool isTaobao5 = DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", CommonData.ToolCode, "isTaobao5", ""));//是否是淘宝片库
                int picOpeType = DataConvert.ToInt(ConfigData.GetUserConfig("AppConfig", CommonData.ToolCode, "picOpeType", ""));//处理图片方式
                OnExport(filePath, photoPath, isTaobao5, picOpeType);
            }
            else
            {
                // All batches are done, so the bar is hidden and a completion message is shown.
                _noFlowDeleteView.HideProgressBar();
                XtraMessageBox.Show("导出完成");
            }
        }

        private void service_ExportProgressChanged(Renrafen.Tool.ComModule.Export.ViewEntity.ProgressBarViewEntity viewEntity)
        {
            Renrafen.Tool.NoFlowDelete.ViewEntity.ProgressBarViewEntity p = new Renrafen.Tool.NoFlowDelete.ViewEntity.ProgressBarViewEntity();
            p.CurValue = viewEntity.CurValue;
            p.MaxValue = viewEntity.MaxValue;
            p.ProgressInfo = viewEntity.ProgressInfo;
            p.TaskInfo = viewEntity.TaskInfo;
            _noFlowDeleteView.ShowCurrentProgress(p);
        }

        /// <summary>
        /// 删除待下载表
        /// </summary>
        public void DeleteWaitDown()
        {
            _waitDownService.DeleteAll();
        }

        public void DeleteAll()
        {
            _noFlowDeleteService.ClearAll();
        }
        /// <summary>
        /// 导出数据
        /// </summary>
        private void OnExport(string filePath, string photoPath, bool isTaobao5, int picOpeType)
        {
            // The export uses a fixed SysEnum value and the item IDs gathered below; with no
            // selection itemIds stays empty, the counter is not advanced and the paths are used
            // unchanged.
            SysEnum sys = SysEnum.优衣库天猫;
            IList<Sp_item> itemList = _spItemService.GetList();
            List<int> itemIds = new List<int>();
            List<Sp_item> spItems = null;

            if (_selectItemList != null && _selectItemList.Count > 0)
            {
                spItems = new List<Sp_item>(itemList);
                // The counter is advanced before the loop, so batch n reads selection indexes from
                // (n-1)×_maxPackageCount onward.
                _exportCount++;
                if (spItems != null && spItems.Count > 0)
                {
                    int i = 0;
                    bool isDuo = false;
                    // i counts indexes visited in this batch; reaching _maxPackageCount + 1 means
                    // more items remain, so isDuo is set and the loop stops without taking that
                    // index. Selected keys without a fetched Sp_item are skipped but still count
                    // toward the batch. With 1200 selected and size 500, batch 1 takes indexes 0
                    // to 499 and stops at 500 with isDuo true.
                    for (int k = (_exportCount - 1) * _maxPackageCount; k < _selectItemList.Count; k++)
                    {
                        i++;
                        if (_maxPackageCount < i)
                        {
                            isDuo = true;
                            break;
                        }
                        Sp_item findItem = spItems.Find(p => p.Onlinekey == _selectItemList[k].Onlinekey);
                        if (findItem != null)
                        {
                            itemIds.Add(findItem.Id);
                        }
                    }
                    // Names are numbered whenever the run has more than one batch: for batch 1
                    // only when isDuo shows more items follow, for later batches always. With
                    // exactly 500 selected and size 500, isDuo stays false and the single export
                    // keeps the configured names.
                    if (_exportCount > 1||isDuo)
                    {
                        if (Directory.Exists(photoPath) && Directory.GetFileSystemEntries(photoPath).Length == 0)
                        {
                            // This removes the unnumbered photo folder only when that folder
                            // is empty.
                            Directory.Delete(photoPath);
                        }
                        // The configured file name must contain ".csv"; the suffix goes before its
                        // last occurrence, so out.csv becomes out-2.csv in batch 2 and the photo
                        // folder gets the same -2 suffix. Both callers read the paths fresh from
                        // config, so suffixes do not pile up across batches.
                        filePath = filePath.Substring(0, filePath.LastIndexOf(".csv"))+"-"+_exportCount+".csv";
                        photoPath = photoPath + "-" + _exportCount;
                    }
                }

            }
            // Handlers are attached for each batch and removed again in service_ExportEnd.
            _exportPackageService.ProgressChanged += new Renrafen.Tool.ComModule.Export.IService.ProgressChangedEventHandler(service_ExportProgressChanged);
            _exportPackageService.IExportCompleted += new ImportCompletedEventHandler(service_ExportEnd);
            _exportPackageService.StartExport(sys, itemIds, filePath, photoPath, isTaobao5, picOpeType);
        }


    }
}
