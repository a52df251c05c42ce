/*
 * Downloads item details for the current user's pending items, one source platform at a time.
 * Start saves the step for resuming, groups every pending record (Downloadstate 0) by Sysid into a
 * queue and starts the first batch. Each batch's DownloadEnd event, or a failure to start it,
 * dequeues the next batch. When the queue is empty, EndDownload shows the items it fetched and
 * marks the records as handled. The queue, the running failure count and the service for the
 * current batch are shared across these callbacks, so only one batch runs at a time.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Download.IService;
using Renrafen.Tool.ComModule.Download.Register;
using Renrafen.Tool.ComModule.Download.ViewEntity;
using Renrafen.Tool.ToAlibaba.Common;
using Renrafen.Tool.ToAlibaba.IPresenter;
using Renrafen.Tool.ToAlibaba.IView;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ToAlibaba.Presenter
{
    /// <summary>
    /// 下载选中商品的详情：待下载（状态0）的商品按来源平台分批，每批交给该平台的下载服务；
    /// 全部结束后显示抓取到的商品
    /// </summary>
    public class DownloadItemsPresrnter : IDownloadItemsPresrnter
    {
        private IDownloadItemsView _downloadItemsView;
        private ISpWaitDownloadItemService _waitDownService;
        private IOperateService _operateService;
        private ISpItemService _spItemService;
        private IDownloadDetailService _downloadDetailService;
        /// <summary>
        /// Each entry pairs a Sysid with the online keys of that platform's pending items.
        /// </summary>
        private Queue<KeyValuePair<int, List<string>>> _taskQueue;
        /// <summary>
        /// The count covers every pending record, including those already processed, and becomes
        /// the progress bar's maximum.
        /// </summary>
        private int _totalItemCount;
        /// <summary>
        /// Failures are summed across batches: service-reported failures plus whole batches that
        /// could not start.
        /// </summary>
        private int _failItemCount;
        private IShowDownloadItemsPresenter _showDownloadItemsPresenter;

        public DownloadItemsPresrnter(IDownloadItemsView downloadItemsView, ISpWaitDownloadItemService waitDownService,
                                      ISpItemService spItemService, IOperateService operateService)
        {
            _spItemService = spItemService;
            // Every injected service gets the tool code before it is used.
            _spItemService.ToolCode = CommonData.ToolCode;
            _downloadItemsView = downloadItemsView;
            _downloadItemsView.Presenter = this;
            _waitDownService = waitDownService;
            _waitDownService.ToolCode = CommonData.ToolCode;
            _operateService = operateService;
            _operateService.ToolCode = CommonData.ToolCode;
        }

        public IShowDownloadItemsPresenter ShowDownloadItemsPresenter
        {
            get
            {
                if (_showDownloadItemsPresenter == null)
                {
                    // The presenter is fetched once, on first use, and then reused.
                    _showDownloadItemsPresenter = ObjectGetter.GetPresenter<IShowDownloadItemsPresenter>();
                }
                return _showDownloadItemsPresenter;
            }
            set { _showDownloadItemsPresenter = value; }
        }

        /// <summary>
        /// 开始下载：记录步骤（下载），待下载（状态0）的商品按平台分批排队
        /// </summary>
        public void Start()
        {
            // The download step is saved before any work starts, so resuming later comes back to
            // this step.
            SaveOperation();
            _failItemCount = 0;
            _taskQueue = new Queue<KeyValuePair<int, List<string>>>();
            // A null list from the service is treated as empty, which leads straight to
            // EndDownload.
            IList<Sp_waitDownloadItem> waitList = _waitDownService.GetList(CurrentLoginUser.UserName) ?? new List<Sp_waitDownloadItem>();
            // Example: 5 records, 2 of them with state 1, give a bar maximum of 5 but only 3 keys
            // queued.
            _totalItemCount = waitList.Count;
            Dictionary<int, List<string>> onlineKeyDic = new Dictionary<int, List<string>>();
            foreach (Sp_waitDownloadItem item in waitList)
            {
                if (item.Downloadstate != 0)
                {
                    continue;
                }
                if (!onlineKeyDic.ContainsKey(item.Sysid))
                {
                    onlineKeyDic[item.Sysid] = new List<string>();
                }
                // Example: two Taobao keys and one Alibaba key become two batches, one per Sysid.
                onlineKeyDic[item.Sysid].Add(item.Onlinekey);
            }
            foreach (KeyValuePair<int, List<string>> kv in onlineKeyDic)
            {
                _taskQueue.Enqueue(kv);
            }
            // With nothing to download, the progress view is never shown and the result step opens
            // directly.
            if (_taskQueue.Count > 0)
            {
                _downloadItemsView.InitialProgressBar(_totalItemCount);
                _downloadItemsView.ShowView();
                StartTask(_taskQueue.Dequeue());
            }
            else
            {
                EndDownload();
            }
        }

        /// <summary>
        /// 来源平台对应的下载服务名
        /// </summary>
        private DownloadDetailEnum GetDownloadDetailEnum(int sysId)
        {
            switch (sysId)
            {
                case (int)SysEnumSnatch.Taobao:
                    return DownloadDetailEnum.TaoBaoDownloadService;
                case (int)SysEnumSnatch.Paipai:
                    return DownloadDetailEnum.拍拍DownloadDetailService;
                case (int)SysEnumSnatch.Alibaba:
                    return DownloadDetailEnum.阿里巴巴DownloadDetailService;
                default:
                    // Any Sysid not listed here goes to the third-party item service.
                    return DownloadDetailEnum.Service_ThirdPartyItem;
            }
        }

        /// <summary>
        /// 下载一批（同一平台）商品；没有该平台的下载服务时这一批计为失败，继续下一批
        /// </summary>
        private void StartTask(KeyValuePair<int, List<string>> task)
        {
            DownloadItemInfoViewEntity viewEntity = new DownloadItemInfoViewEntity();
            viewEntity.RecordDownload = true;
            viewEntity.OnlineKeyList = task.Value;
            // The source shop carries only the platform id, with shop Id 0.
            viewEntity.SourceShop = new Sys_shop() { Sysid = task.Key, Id = 0 };
            try
            {
                // The service is looked up by the enum member's name. A new instance each batch
                // replaces the field, so StopDownLoad reaches only the latest batch.
                _downloadDetailService = ObjectGetter.GetServiceByName<IDownloadDetailService>(GetDownloadDetailEnum(task.Key).ToString());
                _downloadDetailService.DownloadItemInfoProgressChanged += service_DownloadItemInfoProgressChanged;
                _downloadDetailService.DownloadEnd += service_DownloadEnd;
                _downloadDetailService.ToolCode = CommonData.ToolCode;
                _downloadDetailService.StartDownload(viewEntity);
            }
            catch (Exception ex)
            {
                Log.WriteLog("下载商品出错，平台" + task.Key + "：" + ex);
                // The whole batch counts as failed, and the batch is ended at once with null so
                // that the next one still runs.
                _failItemCount += task.Value.Count;
                service_DownloadEnd(null);
            }
        }

        /// <summary>
        /// 一批结束：有下一批就继续，否则统计并显示抓取到的商品
        /// </summary>
        private void service_DownloadEnd(DownloadEndViewEntity viewEntity)
        {
            // A null result adds nothing, because a batch that failed to start was already counted
            // in full.
            _failItemCount += viewEntity == null ? 0 : viewEntity.FailCount;
            if (_taskQueue != null && _taskQueue.Count > 0)
            {
                StartTask(_taskQueue.Dequeue());
            }
            else
            {
                EndDownload();
            }
        }

        /// <summary>
        /// 全部结束：显示抓取到的商品和成功、失败的数量，待下载记录标为已处理（状态1）
        /// </summary>
        private void EndDownload()
        {
            try
            {
                // The success figure is however many items the item service now holds, not the
                // queued total minus failures.
                IList<Sp_item> list = _spItemService.GetList();
                int count = list == null ? 0 : list.Count;
                string msg = "成功抓取商品" + count + "条，失败" + _failItemCount + "条。";
                ShowDownloadItemsPresenter.Start(msg);
                // The records are marked state 1 only after the result view starts; if that step
                // throws, the exception is only logged.
                _waitDownService.UpdateByUserName(CurrentLoginUser.UserName, 1);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
        }

        /// <summary>
        /// 记录当前步骤为下载
        /// </summary>
        private void SaveOperation()
        {
            // The last saved step record is reused when there is one. Otherwise a new record is
            // stamped with the current time and user, and its Option is then set to download.
            OperationData lastStep = _operateService.GetLastStep();
            if (lastStep == null)
            {
                lastStep = new OperationData();
                lastStep.ModifyTime = DateTime.Now;
                lastStep.RenrafenUserName = CurrentLoginUser.UserName;
            }
            lastStep.Option = (int)StepEnum.DownLoad;
            _operateService.AddStep(lastStep);
        }

        private void service_DownloadItemInfoProgressChanged(ProgressBarViewEntity viewEntity)
        {
            if (viewEntity != null)
            {
                _downloadItemsView.ShowCurrentProgress(viewEntity);
            }
        }

        /// <summary>
        /// 停止当前这一批的下载
        /// </summary>
        public void StopDownLoad()
        {
            if (_downloadDetailService != null)
            {
                // Only the running batch is told to stop; any batches still queued are left as
                // they are.
                _downloadDetailService.StopDownload();
            }
        }

        UserControl IDownloadItemsPresrnter.DownloadItemsView
        {
            // The as cast returns null when the view is not a UserControl.
            get { return _downloadItemsView as UserControl; }
        }
    }
}
