/*
 * Runs a batch download of the current user's waiting items, grouped by source platform and run
 * one platform at a time. Start saves an operation step and reads the waiting list. It counts
 * items whose failure message marks a failed request or an invalid address, groups the items with
 * Downloadstate 0 by Sysid into a queue, and starts the first task. StartTask picks a download
 * detail service by Sysid, hooks its progress and end events, and starts it. The end handler
 * starts the next queued task until none remain, then builds a summary, passes it to the results
 * presenter, saves the step and updates the user's waiting items to state 1.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.UploadOneKey.IPresenter;
using Renrafen.Tool.UploadOneKey.IView;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.UploadOneKey.Common;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Download.IService;
using Renrafen.Tool.ComModule.DbEntity;
using S = Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.Download.ViewEntity;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.UploadOneKey.Presenter
{
    public class DownloadItemsPresrnter : IDownloadItemsPresrnter
    {
        #region 字段=============================================================
        /// <summary>
        /// The view this presenter drives; the constructor registers this instance as its
        /// Presenter.
        /// </summary>
        IDownloadItemsView _downloadItemsView;
        Tool.ComModule.CommOperate.IService.ISpWaitDownloadItemService _waitDownService;
        Tool.ComModule.CommOperate.IService.IOperateService _operateService;
        /// <summary>
        /// Holds the service most recently returned by GetDownloadDetailService, so StopDownLoad
        /// reaches only the task that is currently running; it stays null until the first task
        /// starts.
        /// </summary>
        Tool.ComModule.Download.IService.IDownloadDetailService _downloadDetailService;
        Tool.ComModule.CommOperate.IService.ISpItemService _spItemService;
        /// <summary>
        /// Each entry pairs a Sysid with the online keys queued for that platform; Start fills it
        /// and each DownloadEnd removes one entry.
        /// </summary>
        Queue<KeyValuePair<int, List<string>>> _taskQueue;//任务队列
        /// <summary>
        /// Sum of FailCount over finished tasks, reset to zero in Start.
        /// </summary>
        int _failItemCount;//下载商品失败的数量
        /// <summary>
        /// Set from the size of the waiting list in Start and set again from a fresh read when the
        /// last task ends.
        /// </summary>
        int _totalItemCount;//商品总数        
        IShowDownloadItemsPresenter _showDownloadItemsPresenter;
        #endregion

        #region 实现接口=========================================================
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="downloadItemsView">下载商品视图引用</param>
        /// <param name="waitDownService">待下载商品服务引用</param>
        public DownloadItemsPresrnter(IDownloadItemsView downloadItemsView,
            Tool.ComModule.CommOperate.IService.ISpWaitDownloadItemService waitDownService,
            Tool.ComModule.CommOperate.IService.ISpItemService spItemService,
            Tool.ComModule.CommOperate.IService.IOperateService operateService)
        {
            _spItemService = spItemService;
            // Each injected service is given the tool code from CommonData before any other call
            // is made on it.
            _spItemService.ToolCode = CommonData.ToolCode;
            _downloadItemsView = downloadItemsView;
            _downloadItemsView.Presenter = this;
            _waitDownService = waitDownService;
            _waitDownService.ToolCode = CommonData.ToolCode;
            _operateService = operateService;
            _operateService.ToolCode = CommonData.ToolCode;
        }
        #endregion

        #region 属性=============================================================
        /// <summary>
        /// 显示下载商品视图的展示器
        /// </summary>
        public IShowDownloadItemsPresenter ShowDownloadItemsPresenter
        { 
            get
            {
                // Resolved through ObjectGetter on first read unless a value was assigned through
                // the setter first.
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
        #endregion

        #region 方法=============================================================
        /// <summary>
        /// 获取下载详细数据服务
        /// </summary>
        /// <param name="downloadDetailEnum">下载服务枚举</param>
        /// <returns></returns>
        public IDownloadDetailService GetDownloadDetailService(Renrafen.Tool.ComModule.Download.Register.DownloadDetailEnum downloadDetailEnum)
        {
            // The enum member's name is the registration name passed to the lookup, and each call
            // replaces the service that StopDownLoad will act on.
            _downloadDetailService = ObjectGetter.GetServiceByName<IDownloadDetailService>(downloadDetailEnum.ToString());
            return _downloadDetailService;
        }

        /// <summary>
        /// 开始下载
        /// </summary>
        public void Start()
        {
            //保存操作
            Tool.ComModule.CommOperate.DbEntity.OperationData lastStep = _operateService.GetLastStep();
            // With no earlier step, a new record is stamped with the current time and user; in
            // both cases Option is set to 2 before the step is saved.
            if (lastStep == null)
            {
                lastStep = new Tool.ComModule.CommOperate.DbEntity.OperationData();
                lastStep.ModifyTime = DateTime.Now;
                lastStep.RenrafenUserName = CurrentLoginUser.UserName;
            }
            lastStep.Option = 2;
            _operateService.AddStep(lastStep);

            //整理下载数据
            _totalItemCount = 0;
            _failItemCount = 0;
            Dictionary<int, List<string>> dicDownlist = new Dictionary<int, List<string>>();
            //接口的需要到的数据
            Dictionary<int, int> downListjk = new Dictionary<int, int>();
            _taskQueue = new Queue<KeyValuePair<int, List<string>>>();
            // A null list becomes an empty one, so the counts are zero, nothing is queued and the
            // flow ends in DownloadNull.
            IList<Sp_waitDownloadItem> dataSource = _waitDownService.GetList(CurrentLoginUser.UserName) ?? new List<Sp_waitDownloadItem>();
            _totalItemCount = dataSource.Count;
            int falseCount = 0;
            int InvalidCount = 0;
            // A message containing both phrases is counted in both totals. Each Downloadfailmsg
            // must be non-null for Contains to run.
            foreach (Sp_waitDownloadItem sup in dataSource)
            {
                if (sup.Downloadfailmsg.Contains("请求失败"))
                {
                    falseCount++;
                }
                if (sup.Downloadfailmsg.Contains("地址已失效"))
                {
                    InvalidCount++;
                }
            }
            IList<Sp_waitDownloadItem> downNouploadlist = new List<Sp_waitDownloadItem>();
            if (dataSource != null)
            {
                for (int i = 0; i < dataSource.Count; i++)
                {
                    //下载的商品
                    if (dataSource[i].Downloadstate == 0)
                    {
                        downNouploadlist.Add(dataSource[i]);
                    }
                    if (downListjk.ContainsKey(dataSource[i].Sysid))
                    {
                        downListjk[dataSource[i].Sysid] += 1;
                    }
                    else
                    {
                        downListjk[dataSource[i].Sysid] = 1;
                    }
                }
            }
            else
            {
                dataSource = new List<Sp_waitDownloadItem>();
            }
            // Groups online keys by Sysid; for example, items (2,"a"), (1,"b") and (2,"c") give
            // {2: ["a","c"], 1: ["b"]}, and these are queued in the dictionary's enumeration
            // order.
            foreach (Sp_waitDownloadItem item in downNouploadlist)
            {
                if (dicDownlist.ContainsKey(item.Sysid))
                {
                    dicDownlist[item.Sysid].Add(item.Onlinekey);
                }
                else
                {
                    List<string> list = new List<string>();
                    list.Add(item.Onlinekey);
                    dicDownlist.Add(item.Sysid, list);
                }
            }
            foreach (KeyValuePair<int, List<string>> item in dicDownlist)
            {
                _taskQueue.Enqueue(item);
            }
            // The progress bar's maximum is the count of all waiting items, including those not
            // queued, and the view is shown only when at least one task exists.
            if (_taskQueue != null && _taskQueue.Count > 0)
            {
                KeyValuePair<int, List<string>> task = _taskQueue.Dequeue();
                _downloadItemsView.InitialProgressBar(_totalItemCount);
                _downloadItemsView.ShowView();
                StartTask(task);
            }
            else
            {
                // With nothing to download, the summary is built at once from the counts taken
                // above, without showing the progress view.
                DownloadNull(falseCount, InvalidCount);
            }
        }

        private void StartTask(KeyValuePair<int, List<string>> task)
        {
            // task.Value is used here only for its count; the entity passed to the service carries
            // the source shop and flags.
            _downloadItemsView.AddBatchCount(task.Value.Count);
            IDownloadDetailService service = null;
            DownloadItemInfoViewEntity entity = new DownloadItemInfoViewEntity();
            entity.RecordDownload = true;
            // Sysid 2, 1 and 7 each select their own DownloadDetailEnum member, and only Sysid 2
            // turns on IsDownLoadCustomPicture; any other key leaves service null, so nothing is
            // started.
            if (task.Key == 2)
            {
                entity.SourceShop = new S.Sys_shop() { Sysid = 2, Id = 0 };
                entity.IsDownLoadCustomPicture = true;
                service = GetDownloadDetailService(Renrafen.Tool.ComModule.Download.Register.DownloadDetailEnum.淘宝DownloadDetailService);
            }
            else if (task.Key == 1)
            {
                entity.SourceShop = new S.Sys_shop() { Sysid = 1, Id = 0 };
                service = GetDownloadDetailService(Renrafen.Tool.ComModule.Download.Register.DownloadDetailEnum.拍拍DownloadDetailService);
            }
            else if (task.Key == 7)
            {
                entity.SourceShop = new S.Sys_shop() { Sysid = 7, Id = 0 };
                service = GetDownloadDetailService(Renrafen.Tool.ComModule.Download.Register.DownloadDetailEnum.京东DownloadDetailService);
            }
            if (service != null)
            {
                // Handlers are attached before StartDownload so that no progress or end event
                // raised during the start is missed.
                service.DownloadItemInfoProgressChanged += service_DownloadItemInfoProgressChanged;
                service.DownloadEnd += service_DownloadEnd;
                service.ToolCode = CommonData.ToolCode;
                service.StartDownload(entity);
            }
        }

        /// <summary>
        /// 下载结束处理
        /// </summary>
        /// <param name="viewEntity"></param>
        private void service_DownloadEnd(DownloadEndViewEntity viewEntity)
        {
            try
            {
                _downloadItemsView.SetMinCount();
                // Adds this task's failures to the running total.
                _failItemCount += viewEntity.FailCount;
                // Chains the tasks: each end event starts the next queued platform, so only one
                // service downloads at a time.
                if (_taskQueue != null && _taskQueue.Count > 0)
                {
                    KeyValuePair<int, List<string>> task = _taskQueue.Dequeue();
                    StartTask(task);
                }
                else
                {
                    // The summary is recounted from a fresh read of the waiting list, not from
                    // _failItemCount.
                    IList<Sp_waitDownloadItem> dataSource = _waitDownService.GetList(CurrentLoginUser.UserName);
                    _totalItemCount = dataSource.Count;
                    int falseCount = 0;
                    int InvalidCount = 0;
                    foreach (Sp_waitDownloadItem sup in dataSource)
                    {
                        if (sup.Downloadfailmsg.Contains("请求失败"))
                        {
                            falseCount++;
                        }
                        if (sup.Downloadfailmsg.Contains("地址已失效"))
                        {
                            InvalidCount++;
                        }
                    }
                    // Example: 10 items with 2 failed requests and 1 invalid address give sum 7,
                    // and the text reports 7 successes, 2 failures and 1 invalid address.
                    int sum = _totalItemCount - falseCount - InvalidCount;
                    string resultText = "成功抓取商品" + sum + "条，失败" + falseCount + "条,地址失效" + InvalidCount + "条。";
                    // The four conditions exclude each other and pick the wording that leaves out
                    // any zero count.
                    if (falseCount == 0 && InvalidCount == 0)
                    {
                        resultText = "成功抓取商品" + sum + "条。";
                    }
                    if (falseCount == 0 && InvalidCount != 0)
                    {
                        resultText = "成功抓取商品" + sum + "条,地址失效" + InvalidCount + "条。";
                    }
                    if (falseCount != 0 && InvalidCount == 0)
                    {
                        resultText = "成功抓取商品" + sum + "条，失败" + falseCount + "条。";
                    }
                    if (falseCount != 0 && InvalidCount != 0)
                    {
                        resultText = "成功抓取商品" + sum + "条，失败" + falseCount + "条,地址失效" + InvalidCount + "条。";
                    }


                    // dt is the number of rows returned by _spItemService.GetList(), or 0 when
                    // that list is null or empty.
                    int dt = 0;
                    IList<Tool.ComModule.DbEntity.Sp_item> listitem = _spItemService.GetList();
                    if (listitem != null && listitem.Count > 0)
                    {
                        dt = listitem.Count;
                    }
                    // When the saved item count differs from sum, the text is replaced. For
                    // example, with 10 items and dt 6, it reports 6 successes and 4 failures
                    // marked as deleted or taken off sale.
                    if (sum != dt)
                    {
                        resultText = "成功抓取" + dt + "，失败" + (_totalItemCount - dt) + "（商品已删除或下架）";
                    }
                    // Order: show the results, save the operation step, then set the user's
                    // waiting items to state 1.
                    this.ShowDownloadItemsPresenter.Start(resultText);
                    SaveOperation();
                    _waitDownService.UpdateByUserName(CurrentLoginUser.UserName, 1);
                }
            }
            catch (Exception ex)
            {
                // Any exception in this handler is logged and swallowed, so the remaining steps
                // after the failure point do not run.
                Log.WriteLog(ex);
            }
        }
        private void DownloadNull(int failDownCount, int InvalidCount)
        {
            try
            {
                // Uses the same wording rules as the end handler, but with the counts taken in
                // Start and with no comparison against saved items.
                int sum = _totalItemCount - failDownCount - InvalidCount;
                string resultText = "成功抓取商品" + sum + "条，失败" + failDownCount + "条,地址失效" + InvalidCount + "条。";
                if (failDownCount == 0 && InvalidCount == 0)
                {
                    resultText = "成功抓取商品" + sum + "条。";
                }
                if (failDownCount == 0 && InvalidCount != 0)
                {
                    resultText = "成功抓取商品" + sum + "条,地址失效" + InvalidCount + "条。";
                }
                if (failDownCount != 0 && InvalidCount == 0)
                {
                    resultText = "成功抓取商品" + sum + "条，失败" + failDownCount + "条。";
                }
                if (failDownCount != 0 && InvalidCount != 0)
                {
                    resultText = "成功抓取商品" + sum + "条，失败" + failDownCount + "条,地址失效" + InvalidCount + "条。";
                }
                this.ShowDownloadItemsPresenter.Start(resultText);
                SaveOperation();
                _waitDownService.UpdateByUserName(CurrentLoginUser.UserName, 1);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
        }

        private void SaveOperation()
        {
            // Like the step saved in Start, but a new record gets zeroed shop and system fields
            // and no ModifyTime.
            Tool.ComModule.CommOperate.DbEntity.OperationData lastStep = _operateService.GetLastStep();
            if (lastStep == null)
            {
                lastStep = new Tool.ComModule.CommOperate.DbEntity.OperationData();
                lastStep.ShopId = 0;
                lastStep.ShopName = string.Empty;
                lastStep.RenrafenUserName = CurrentLoginUser.UserName;
                lastStep.SysId = 0;
            }
            lastStep.Option = 2;
            _operateService.AddStep(lastStep);
        }

        /// <summary>
        /// 下载进度回调函数
        /// </summary>
        /// <param name="viewEntity"></param>
        private void service_DownloadItemInfoProgressChanged(ProgressBarViewEntity viewEntity)
        {
            // Forwards each progress report from the running service to the view unchanged.
            _downloadItemsView.ShowCurrentProgress(viewEntity);
        }

        /// <summary>
        /// 停止下载
        /// </summary>
        public void StopDownLoad()
        {
            // Before any task has started, the field is null and nothing happens.
            if (_downloadDetailService != null)
            {
                _downloadDetailService.StopDownload();
            }
        }

        /// <summary>
        /// 进度更新方法
        /// </summary>
        /// <param name="viewEntity">进度实体</param>
        private void OnProgressChanged(ProgressBarViewEntity viewEntity)
        {
            // Null reports are ignored rather than passed to the view.
            if (viewEntity != null)
            {
                _downloadItemsView.ShowCurrentProgress(viewEntity);
            }
        }
        #endregion


        UserControl IDownloadItemsPresrnter.DownloadItemsView
        {
            // The as cast yields null when the view is not a UserControl.
            get { return _downloadItemsView as UserControl; }
        }
    }
}
