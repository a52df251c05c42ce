/*
 * Runs the item-download step. Start records the step, reads the user's waiting list and counts
 * items that had already failed. It groups the items still waiting (state 0) by Sysid into queued
 * batches and starts the first one. Each batch's DownloadEnd event starts the next queued batch,
 * so batches run one after another. After the last batch, or at once when nothing is waiting, the
 * presenter builds a success/failure summary, hands it to the show-downloaded-items presenter,
 * saves the step and marks the user's list as downloaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.Tool.QrCode.IPresenter;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.QrCode.IView;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.QrCode.Service;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.QrCode.Common;
using Renrafen.Tool.ComModule.Download.IService;
using Renrafen.Tool.ComModule.Download.Register;
using Renrafen.Tool.ComModule.Download.ViewEntity;
using Renrafen.ToolBox.DbEntity;
using QrcodeDb;

namespace Renrafen.Tool.QrCode.Presenter
{
    public class DownloadItemsPresrnter : IDownloadItemsPresrnter
    {
        private IDownloadItemsView _downloadItemsView;
        ISpWaitDownloadItemService _waitDownService;
        IOperateService _operateService;
        IDownloadDetailService _downloadDetailService;

        ISpItemService _spItemService;

        /// <summary>
        /// Pending batches, one per Sysid, each holding the online keys still waiting under it.
        /// Start rebuilds it and each DownloadEnd removes one entry.
        /// </summary>
        Queue<KeyValuePair<int, List<string>>> _taskQueue;
        /// <summary>
        /// Starts as the number of items that had already failed before this run, then grows by
        /// each batch's FailCount. It is subtracted from _totalItemCount to get the success figure.
        /// </summary>
        int _failItemCount;
        /// <summary>
        /// Counts every listed item, including ones already downloaded or failed, so the progress
        /// bar and the summary cover the whole list.
        /// </summary>
        int _totalItemCount; // used by progeress bar
        private IShowDownloadItemsPresenter _showDownloadItemsPresenter;
        /// <summary>
        /// 建立一张Online商品编号，商品地址的映射表
        /// </summary>
        private Dictionary<string, string> OnlinekeyAndUrl = new Dictionary<string, string>();

        /// <summary>
        /// Each service is given the tool code, and the view is pointed back at this presenter so
        /// its actions reach it.
        /// </summary>
        public DownloadItemsPresrnter(IDownloadItemsView downloadItemsView, ISpWaitDownloadItemService waitDownService, ISpItemService spItemService, IOperateService operateService)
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
        /// Resolved on first read and cached. The setter lets a caller supply its own instance.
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

        /// <summary>
        /// Looks up the service registered under the enum member's name and remembers it in
        /// _downloadDetailService, which StopDownLoad later uses. Each call replaces the remembered
        /// service.
        /// </summary>
        public IDownloadDetailService GetDownloadDetailService(DownloadDetailEnum downloadDetailEnum)
        {
            _downloadDetailService = ObjectGetter.GetServiceByName<IDownloadDetailService>(downloadDetailEnum.ToString());
            return _downloadDetailService;
        }

        public void Start()
        {
            // Records DownloadItems as the current step before any work starts. It reuses the last
            // saved step record or creates a new one for the current user.
            OperationData opeData = _operateService.GetLastStep();
            if (opeData == null)
            {
                opeData = new OperationData();
                opeData.ModifyTime = System.DateTime.Now;
                opeData.RenrafenUserName = CurrentLoginUser.UserName;
            }

            opeData.Option = (int)StepEnum.DownloadItems;
            _operateService.AddStep(opeData);

            _totalItemCount = 0;
            _failItemCount = 0;

            Dictionary<int, List<string>> tempTask = new Dictionary<int, List<string>>();
            Dictionary<int, int> downItemCount = new Dictionary<int, int>();

            _taskQueue = new Queue<KeyValuePair<int, List<string>>>();

            //淘宝online.
            IList<Sp_waitDownloadItem> spList = _waitDownService.GetList(CurrentLoginUser.UserName) ?? new List<Sp_waitDownloadItem>();
            _totalItemCount = spList.Count;
            int failDownCount = 0;
            int InvalidCount = 0;
            // Earlier failures are recognised by message text: an item with a nonzero state whose
            // message contains the request-failed or the address-invalid phrase. Example: 10 items
            // with one of each kind give _failItemCount 2.
            foreach (Sp_waitDownloadItem item in spList)
            {
                if (item.Downloadstate != 0 && item.Downloadfailmsg.Contains("请求失败"))
                {
                    failDownCount++;
                }
                if (item.Downloadstate != 0 && item.Downloadfailmsg.Contains("地址已失效"))
                {
                    InvalidCount++;
                }
            }
            _failItemCount = failDownCount + InvalidCount;

            IList<Sp_waitDownloadItem> waitList = new List<Sp_waitDownloadItem>();
            if (spList != null)
            {
                for (int i = 0; i < spList.Count; i++)
                {
                    // Only items in state 0 are still to be downloaded. The count per Sysid, by
                    // contrast, is built for every item whatever its state.
                    if (spList[i].Downloadstate == 0)
                    {
                        waitList.Add(spList[i]);
                    }

                    if (downItemCount.ContainsKey(spList[i].Sysid))
                    {
                        downItemCount[spList[i].Sysid] = downItemCount[spList[i].Sysid] + 1;
                    }
                    else
                    {
                        downItemCount[spList[i].Sysid] = 1;
                    }
                    OnlinekeyAndUrl[spList[i].Onlinekey] = spList[i].Detailurl.Replace("\r\n","");
                }
            }
            else
            {
                spList = new List<Sp_waitDownloadItem>();
            }

            // Groups waiting items by Sysid. For example, three waiting items with Sysid 1 become
            // one entry: 1 → [key1, key2, key3].
            foreach (Sp_waitDownloadItem item in waitList)
            {
                if (tempTask.ContainsKey(item.Sysid))
                {
                    tempTask[item.Sysid].Add(item.Onlinekey);
                }
                else
                {
                    List<string> value = new List<string>();
                    value.Add(item.Onlinekey);
                    tempTask.Add(item.Sysid, value);
                }
            }

            foreach (KeyValuePair<int, List<string>> task in tempTask)
            {
                _taskQueue.Enqueue(task);
            }

            // Only the first batch is taken here; the rest are started one at a time from
            // service_DownloadEnd, so batches never overlap. With nothing waiting, the summary is
            // produced straight away without showing this view.
            if (_taskQueue != null && _taskQueue.Count > 0)
            {
                KeyValuePair<int, List<string>> firstTask = _taskQueue.Dequeue();

                _downloadItemsView.InitialProgressBar(_totalItemCount);
                _downloadItemsView.ShowView();
                StartTask(firstTask);
            }
            else
            {
                DownloadNull(failDownCount, InvalidCount);
            }
        }

        /// <summary>
        /// Only a key of 1 selects a service: the TaoBao detail service, with a source shop of
        /// Sysid 1 and Id 0. For any other key no service is created or started.
        /// </summary>
        private void StartTask(KeyValuePair<int, List<string>> task)
        {
            //add the details infomations to view.
            _downloadItemsView.AddBatchCount(task.Value.Count);

            IDownloadDetailService service = null;
            DownloadItemInfoViewEntity viewEntity = new DownloadItemInfoViewEntity();
            viewEntity.RecordDownload = true;
            if (task.Key == 1)
            {
                viewEntity.SourceShop = new Sys_shop() { Sysid = 1, Id=0 };
                service = GetDownloadDetailService(DownloadDetailEnum.TaoBaoDetailService);
            }
            if (service != null)
            {
                // Handlers are attached to the instance returned for this batch. Its DownloadEnd
                // event is what moves the chain on to the next batch.
                service.DownloadItemInfoProgressChanged += new ProgressChangedEventHandler(service_DownloadItemInfoProgressChanged);
                service.DownloadEnd += new DownloadEndEventHandler(service_DownloadEnd);

                service.ToolCode = CommonData.ToolCode;
                service.StartDownload(viewEntity);
            }
        }

        /// <summary>
        /// Adds the batch's FailCount, then either starts the next queued batch or, when the queue
        /// is empty, shows the summary, saves the step and marks the user's list downloaded.
        /// Example: total 10, 2 earlier failures and a batch FailCount of 3 give "success 5, fail
        /// 5". Any exception is written to the log and not rethrown.
        /// </summary>
        void service_DownloadEnd(DownloadEndViewEntity viewEntity)
        {
            try
            {
                _downloadItemsView.SetMinCount();
                _failItemCount = _failItemCount + viewEntity.FailCount;

                if (_taskQueue != null && _taskQueue.Count > 0)
                {
                    KeyValuePair<int, List<string>> nextTask = _taskQueue.Dequeue();
                    StartTask(nextTask);
                }
                else
                {
                    int successItemCount = _totalItemCount - _failItemCount;
                    string strOperationInfo = "成功抓取商品" + successItemCount + "条，失败" + _failItemCount + "条。";
                    ShowDownloadItemsPresenter.Start(strOperationInfo);
                    SaveOperation();

                    _waitDownService.UpdateByUserName(CurrentLoginUser.UserName, (int)EnumSpItemState.downloaded);
                }
            }
            catch (Exception ex)
            { Renrafen.CommonUtil.Log.WriteLog(ex); }
        }

        /// <summary>
        /// Summary path used when no item is waiting: success is the total minus both earlier
        /// failure counts. It then saves the step and updates state the same way a finished run
        /// does. Exceptions are logged, not rethrown.
        /// </summary>
        private void DownloadNull(int failDownCount, int InvalidCount)
        { 
            try
            {
                int successItemCount = _totalItemCount - failDownCount - InvalidCount;
                string strOperationInfo = "成功抓取商品" + successItemCount + "条，失败" + (failDownCount + InvalidCount) + "条。";
                ShowDownloadItemsPresenter.Start(strOperationInfo);
                SaveOperation();

                _waitDownService.UpdateByUserName(CurrentLoginUser.UserName, (int)EnumSpItemState.downloaded);
            }
            catch (Exception ex)
            { Renrafen.CommonUtil.Log.WriteLog(ex); }
        }
        /// <summary>
        /// Writes the DownloadItems step again. It reuses the last record, or makes a blank one
        /// with shop 0, an empty shop name and Sysid 0.
        /// </summary>
        private void SaveOperation()
        {
            OperationData opeData = _operateService.GetLastStep();
            if (opeData == null)
            {
                opeData = new OperationData();
                opeData.ShopId = 0;
                opeData.ShopName = string.Empty;
                opeData.RenrafenUserName = CurrentLoginUser.UserName;
                opeData.SysId = 0;
            }

            opeData.Option = (int)StepEnum.DownloadItems;
            _operateService.AddStep(opeData);
        }

        /// <summary>
        /// Passes each progress report from the active service on to the view.
        /// </summary>
        void service_DownloadItemInfoProgressChanged(ProgressBarViewEntity viewEntity)
        {
            _downloadItemsView.ShowCurrentProgress(viewEntity);
        }

        /// <summary>
        /// Stops only the service most recently returned by GetDownloadDetailService. If no batch
        /// has started yet, it does nothing.
        /// </summary>
        public void StopDownLoad()
        {
            if (_downloadDetailService != null)
            {
                _downloadDetailService.StopDownload();
            }
        }

        /// <summary>
        /// Ignores null progress entities and passes any others to the view.
        /// </summary>
        private void OnProgressChanged(ProgressBarViewEntity viewEntity)
        {
            if (viewEntity != null)
            {
                _downloadItemsView.ShowCurrentProgress(viewEntity);
            }
        }

        /// <summary>
        /// Exposes the view as a UserControl. Because "as" is used, the result is null when the
        /// view is not one.
        /// </summary>
        System.Windows.Forms.UserControl IDownloadItemsPresrnter.DownloadItemsView
        {
            get
            {
                return _downloadItemsView as System.Windows.Forms.UserControl;
            }
        }
    }
}
