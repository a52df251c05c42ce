/*
 * Runs a batch download of the current user's waiting items and reports the result. Start reads
 * the waiting list, groups the pending online keys by Sysid and queues one task per group. Tasks
 * run one at a time, because the next task is only dequeued when a download service raises
 * DownloadEnd. Once the queue is empty, the list is read again and a summary message is built from
 * failure phrases and stored item counts. That message goes to the show-items presenter, an
 * operation step is saved and the user's waiting items are updated with state 1, while progress
 * events are passed to the view throughout.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.Snatch.IPresenter;
using System.Windows.Forms;
using Renrafen.Tool.Snatch.IView;
using Renrafen.Tool.ComModule.Download.Register;
using Renrafen.Tool.Snatch.Common;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.Download.IService;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Download.ViewEntity;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;

namespace Renrafen.Tool.Snatch.Presenter
{
    /// <summary>
    /// Keeps per-run state in fields (queue, counters, current service), so Start resets them
    /// before each run and the event handlers read them afterwards.
    /// </summary>
    public class DownloadItemsPresrnter : IDownloadItemsPresrnter, IPresenterBase
    {
        private IDownloadItemsView _downloadItemsView;
        private ISpWaitDownloadItemService _waitDownService;
        private IOperateService _operateService;
        private IDownloadDetailService _downloadDetailService;
        private ISpItemService _spItemService;
        /// <summary>
        /// Each entry is one Sysid with the online keys of its pending items, and it becomes one
        /// download task.
        /// </summary>
        private Queue<KeyValuePair<int, List<string>>> _taskQueue;
        /// <summary>
        /// Adds up FailCount from each finished batch. It is reset to zero in Start.
        /// </summary>
        private int _failItemCount; //失败商品总数
        /// <summary>
        /// Count of all waiting items for the user, whatever their download state. It is set in
        /// Start and set again when the last batch ends.
        /// </summary>
        private int _totalItemCount;
        private IShowDownloadItemsPresenter _showDownloadItemsPresenter;

        /// <summary>
        /// Sets the same tool code on every injected service and registers this presenter with the
        /// view, so the view can call back into it.
        /// </summary>
        public DownloadItemsPresrnter(IDownloadItemsView downloadItemsView, ISpWaitDownloadItemService waitDownService,
                                      ISpItemService spItemService, IOperateService operateService)
        {
            _spItemService = spItemService;
            _spItemService.ToolCode = CommonData.ToolCode;
            _downloadItemsView = downloadItemsView;
            _downloadItemsView.Presenter = this;
            _waitDownService = waitDownService;
            _waitDownService.ToolCode = CommonData.ToolCode;
            _operateService = operateService;
            _operateService.ToolCode = CommonData.ToolCode;
        }

        /// <summary>
        /// Resolved through ObjectGetter on first read and cached after that. A value given to the
        /// setter takes its place.
        /// </summary>
        public IShowDownloadItemsPresenter ShowDownloadItemsPresenter
        {
            get
            {
                if (_showDownloadItemsPresenter == null)
                {
                    _showDownloadItemsPresenter = ObjectGetter.GetPresenter<IShowDownloadItemsPresenter>();
                }
                return _showDownloadItemsPresenter;
            }
            set
            {
                _showDownloadItemsPresenter = value;
            }
        }
        private ISSFXAuthorizationPresenter _ssfxAuthorizationPresenter;
        /// <summary>
        /// Resolved lazily like ShowDownloadItemsPresenter. The tool code is set only when the
        /// instance comes from ObjectGetter, not when it is passed to the setter.
        /// </summary>
        public ISSFXAuthorizationPresenter SSFXAuthorizationPresenter
        {
            get
            {
                if (_ssfxAuthorizationPresenter == null)
                {
                    _ssfxAuthorizationPresenter = ObjectGetter.GetPresenter<ISSFXAuthorizationPresenter>();
                    _ssfxAuthorizationPresenter.ToolCode = CommonData.ToolCode;
                }
                return _ssfxAuthorizationPresenter;
            }
            set
            {
                _ssfxAuthorizationPresenter = value;
            }
        }
        /// <summary>
        /// Looks the service up by the enum member's name. It also overwrites
        /// _downloadDetailService, so StopDownLoad always acts on the service obtained most
        /// recently.
        /// </summary>
        public IDownloadDetailService GetDownloadDetailService(DownloadDetailEnum downloadDetailEnum)
        {
            _downloadDetailService =
                ObjectGetter.GetServiceByName<IDownloadDetailService>(downloadDetailEnum.ToString());
            return _downloadDetailService;
        }

        public void Start()
        {          
            // Records an operation step with Option 2 before downloading, reusing the last step
            // when there is one.
            OperationData lastStep = _operateService.GetLastStep();
            if (lastStep == null)
            {
                lastStep = new OperationData();
                lastStep.ModifyTime = DateTime.Now;
                lastStep.RenrafenUserName = CurrentLoginUser.UserName;
            }
            lastStep.Option = 2;
            _operateService.AddStep(lastStep);

            _totalItemCount = 0;
            _failItemCount = 0;
            Dictionary<int, List<string>> onlineKeyDic = new Dictionary<int, List<string>>();
            // Counts items per Sysid while scanning the list.
            Dictionary<int, int> _dic = new Dictionary<int, int>();
            _taskQueue = new Queue<KeyValuePair<int, List<string>>>();
            IList<Sp_waitDownloadItem> onlineKeyList = _waitDownService.GetList(CurrentLoginUser.UserName) ?? new List<Sp_waitDownloadItem>();

            // A null list from GetList is treated as an empty list before it is counted.
            _totalItemCount = onlineKeyList.Count;
            // Counts items whose failure message holds the request-failed phrase or the
            // address-invalid phrase. One item can add to both counters.
            int failDownCount = 0;
            int invalidCount = 0;
            foreach (Sp_waitDownloadItem item in onlineKeyList)
            {
                if (item.Downloadfailmsg.Contains("请求失败"))
                {
                    failDownCount++;
                }
                if (item.Downloadfailmsg.Contains("地址已失效"))
                {
                    invalidCount++;
                }
            }
            IList<Sp_waitDownloadItem> sp = new List<Sp_waitDownloadItem>();
            if (onlineKeyList != null)
            {
                for (int i = 0; i < onlineKeyList.Count; i++)
                {
                    // Only items with Downloadstate 0 are queued for download. The other items
                    // still count towards _totalItemCount.
                    if (onlineKeyList[i].Downloadstate == 0)
                    {
                        sp.Add(onlineKeyList[i]);
                    }
                    if (_dic.ContainsKey(onlineKeyList[i].Sysid))
                    {
                        _dic[onlineKeyList[i].Sysid] = _dic[onlineKeyList[i].Sysid] + 1;
                    }
                    else
                    {
                        _dic[onlineKeyList[i].Sysid] = 1;
                    }

                }
            }
            else
            {
                onlineKeyList = new List<Sp_waitDownloadItem>();
            }

            // Groups pending keys by Sysid in the order they first appear. For example, items with
            // Sysid 2, 1, 2 give two groups: 2 with two keys, then 1 with one key.
            foreach (Sp_waitDownloadItem item in sp)
            {
                if (onlineKeyDic.ContainsKey(item.Sysid))
                {
                    onlineKeyDic[item.Sysid].Add(item.Onlinekey);
                }
                else
                {
                    List<string> dicKeyList = new List<string>();
                    dicKeyList.Add(item.Onlinekey);
                    onlineKeyDic.Add(item.Sysid, dicKeyList);
                }
            }

            foreach (KeyValuePair<int, List<string>> kv in onlineKeyDic)
            {
                _taskQueue.Enqueue(kv);
            }

            // The progress bar is sized with the total item count, not the count of pending keys.
            // If nothing is pending, the summary is shown at once with no download view.
            if (_taskQueue != null && _taskQueue.Count > 0)
            {
                KeyValuePair<int, List<string>> task = _taskQueue.Dequeue();
                _downloadItemsView.InitialProgressBar(_totalItemCount);
                _downloadItemsView.ShowView();
                StartTask(task);
            }
            else
            {
                DownloadNull(failDownCount, invalidCount);
            }
        }

        /// <summary>
        /// Adds the batch size to the view, then picks a download service by Sysid: 2, 1, 7 or 40.
        /// For any other Sysid no service is obtained, so nothing starts and no DownloadEnd comes
        /// back from that task.
        /// </summary>
        private void StartTask(KeyValuePair<int, List<string>> task)
        {
            _downloadItemsView.AddBatchCount(task.Value.Count);
            IDownloadDetailService service = null;
            DownloadItemInfoViewEntity viewEntity = new DownloadItemInfoViewEntity();
            viewEntity.RecordDownload = true;
            if (task.Key == 2)
            {
                viewEntity.SourceShop = new Sys_shop() { Sysid = 2, Id = 0 };
                // Only the Sysid 2 task asks for custom pictures.
                viewEntity.IsDownLoadCustomPicture = true;

                service = GetDownloadDetailService(DownloadDetailEnum.TaoBaoDownloadService);
            }
            else if (task.Key == 1)
            {
                viewEntity.SourceShop = new Sys_shop() { Sysid = 1, Id = 0 };
                service = GetDownloadDetailService(DownloadDetailEnum.TmallDownloadService);
            }
            else if (task.Key == 7)
            {
                viewEntity.SourceShop = new Sys_shop() { Sysid = 7, Id = 0 };
                service = GetDownloadDetailService(DownloadDetailEnum.JdDownloadService);
            }
            else if (task.Key == 40)
            {
                // Only the Sysid 40 task passes its online keys on the view entity. The other
                // services get just the source shop.
                viewEntity.OnlineKeyList = task.Value;
                viewEntity.SourceShop = new Sys_shop() { Sysid = 40, Id = 0 };
                service = GetDownloadDetailService(DownloadDetailEnum.override_TSRecordDownloadService);
            }

            if (service != null)
            {
                // The handlers are attached to each service instance that is obtained, so progress
                // and completion from every batch reach this presenter.
                service.DownloadItemInfoProgressChanged += service_DownloadItemInfoProgressChanged;
                service.DownloadEnd += service_DownloadEnd;
                service.ToolCode = CommonData.ToolCode;
                service.StartDownload(viewEntity);
            }
        }

        /// <summary>
        /// Called when a batch finishes. It either starts the next queued task or, after the last
        /// one, builds and shows the summary. Any exception is written to the log rather than
        /// rethrown.
        /// </summary>
        void service_DownloadEnd(DownloadEndViewEntity viewEntity)
        {
            try
            {

                _downloadItemsView.SetMinCount();
                _failItemCount += viewEntity.FailCount;

                if (_taskQueue != null && _taskQueue.Count > 0)
                {
                    KeyValuePair<int, List<string>> task = _taskQueue.Dequeue();
                    StartTask(task);
                }
                else
                {

                    // The list is read again so that the counts reflect the failure messages
                    // written during this run.
                    IList<Sp_waitDownloadItem> onlineKeyList = _waitDownService.GetList(CurrentLoginUser.UserName);
                    _totalItemCount = onlineKeyList.Count;
                    int failDownCount = 0;
                    int invalidCount = 0;
                    foreach (Sp_waitDownloadItem item in onlineKeyList)
                    {
                        if (item.Downloadfailmsg.Contains("请求失败"))
                        {
                            failDownCount++;
                        }
                        if (item.Downloadfailmsg.Contains("地址已失效"))
                        {
                            invalidCount++;
                        }
                    }
                    // Successes are the total minus both failure kinds. For example, 10 items with
                    // 2 request failures and 1 invalid address give 7.
                    int totalcount = _totalItemCount - failDownCount - invalidCount;
                    string msg = "成功抓取商品" + totalcount + "条，失败" + failDownCount + "条,地址失效" + invalidCount + "条。";
                    // Each of the four conditions covers one combination of zero and non-zero
                    // counters. Exactly one of them applies, so the message is always replaced
                    // here.
                    if (failDownCount == 0 && invalidCount == 0)
                    {
                        msg = "成功抓取商品" + totalcount + "条。";
                    }
                    if (failDownCount == 0 && invalidCount != 0)
                    {
                        msg = "成功抓取商品" + totalcount + "条,地址失效" + invalidCount + "条。";
                    }
                    if (failDownCount != 0 && invalidCount == 0)
                    {
                        msg = "成功抓取商品" + totalcount + "条，失败" + failDownCount + "条。";
                    }
                    if (failDownCount != 0 && invalidCount != 0)
                    {
                        msg = "成功抓取商品" + totalcount + "条，失败" + failDownCount + "条,地址失效" + invalidCount + "条。";
                    }

                    int count = 0;
                    IList<Sp_item> list = _spItemService.GetList();
                    if (list != null && list.Count > 0)
                    {
                        count = list.Count;
                    }
                    // If the stored item count differs from the computed successes, the stored
                    // count wins. For example, with a total of 10 and 6 stored items, the message
                    // reports 6 succeeded and 4 failed, which are listed as deleted or off shelf.
                    if (totalcount != count)
                    {
                        msg = "成功抓取" + count + "，失败" + (_totalItemCount - count) + "（商品已删除或下架）";
                    }

                    ShowDownloadItemsPresenter.Start(msg);
                    SaveOperation();
                    // Marks the user's waiting items with state 1 once the summary has been shown
                    // and the step saved.
                    _waitDownService.UpdateByUserName(CurrentLoginUser.UserName, 1);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
        }

        /// <summary>
        /// Builds the summary when there was nothing pending to download, using the counts from
        /// Start. Unlike DownloadEnd, it does not compare against stored items. For example, a
        /// total of 5 with 2 invalid addresses reports 3 succeeded and 2 invalid.
        /// </summary>
        private void DownloadNull(int failDownCount, int InvalidCount)
        {
            try
            {
                int totalcount = _totalItemCount - failDownCount - InvalidCount;
                string msg = "成功抓取商品" + totalcount + "条，失败" + failDownCount + "条,地址失效" + InvalidCount + "条。";
                if (failDownCount == 0 && InvalidCount == 0)
                {
                    msg = "成功抓取商品" + totalcount + "条。";
                }
                if (failDownCount == 0 && InvalidCount != 0)
                {
                    msg = "成功抓取商品" + totalcount + "条,地址失效" + InvalidCount + "条。";
                }
                if (failDownCount != 0 && InvalidCount == 0)
                {
                    msg = "成功抓取商品" + totalcount + "条，失败" + failDownCount + "条。";
                }
                if (failDownCount != 0 && InvalidCount != 0)
                {
                    msg = "成功抓取商品" + totalcount + "条，失败" + failDownCount + "条,地址失效" + InvalidCount + "条。";
                }
                ShowDownloadItemsPresenter.Start(msg);
                SaveOperation();
                _waitDownService.UpdateByUserName(CurrentLoginUser.UserName, 1);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
        }

        /// <summary>
        /// Saves a step with Option 2, reusing the last step if one exists. Otherwise it creates a
        /// blank step with shop id 0, an empty shop name and Sysid 0 for the current user.
        /// </summary>
        private void SaveOperation()
        {
            OperationData lastStep = _operateService.GetLastStep();
            if (lastStep == null)
            {
                lastStep = new OperationData();
                lastStep.ShopId = 0;
                lastStep.ShopName = string.Empty;
                lastStep.RenrafenUserName = CurrentLoginUser.UserName;
                lastStep.SysId = 0;
            }
            lastStep.Option = 2;

            _operateService.AddStep(lastStep);

        }

        /// <summary>
        /// Passes each progress report from a download service straight to the view.
        /// </summary>
        void service_DownloadItemInfoProgressChanged(ProgressBarViewEntity viewEntity)
        {
            _downloadItemsView.ShowCurrentProgress(viewEntity);
        }

        /// <summary>
        /// Stops only the service held in _downloadDetailService, which is the one obtained last.
        /// Before any task has started, it does nothing.
        /// </summary>
        public void StopDownLoad()
        {
            if (_downloadDetailService != null)
            {
                _downloadDetailService.StopDownload();
            }
        }

        private void OnProgressChanged(ProgressBarViewEntity viewEntity)
        {
            // A null progress entity is ignored rather than passed to the view.
            if (viewEntity == null)
            {
                return;
            }
            _downloadItemsView.ShowCurrentProgress(viewEntity);
        }

        #region IDownloadItemsPresrnter Members

        /// <summary>
        /// Returns null if the view is not a UserControl.
        /// </summary>
        UserControl IDownloadItemsPresrnter.DownloadItemsView
        {
            get { return _downloadItemsView as UserControl; }
        }

        #endregion
    }
}
