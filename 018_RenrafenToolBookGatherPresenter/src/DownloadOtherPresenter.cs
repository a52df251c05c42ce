/*
 * Runs the download stage of the book-gathering workflow. Start shows the details view and reads
 * the pending gather messages and source shops before clearing earlier download data. When both
 * lists have rows, it lets the user choose items in a modal dialog and stores what the dialog
 * produced, then begins downloading; ResStart goes straight to downloading. StartDwonload records
 * the StartExport step, subscribes to the service's progress and end events, and passes the stored
 * wait items to the service; with no wait items it runs DownloadEnd on a background thread
 * instead. DownloadEnd waits on a shared static flag, then exports, imports or finishes according
 * to user config.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.Tool.BookGather.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.Tool.BookGather.IPresenter;
using Renrafen.Tool.BookGather.IService;
using Renrafen.Tool.BookGather.IView;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.BookGather.View;
using System.Threading;
using Renrafen.Tool.ComModule.CommOperate;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
namespace Renrafen.Tool.BookGather.Presenter
{
    public class DownloadOtherPresenter : IDownloadOtherPresenter
    {
        /// <summary>
        /// Supplies the gather messages, source shops, wait items and success count, and raises the
        /// progress and end events handled below.
        /// </summary>
        private IDownloadOtherService _downloadOtherService;
        private IDownloadDetailsView _downloadDetailsView;
        /// <summary>
        /// Used here only to record the current workflow step.
        /// </summary>
        private IShopCopyCommonService _shopCopyCommonService;
        /// <summary>
        /// Used in DownloadEnd to read the gathered items and to call FailExcel before the finish
        /// or import presenter runs.
        /// </summary>
        private IExportFinishService _ExportFinishService;
        /// <summary>
        /// Backing fields for the presenter properties below; each stays null until its property is
        /// first read.
        /// </summary>
        private ITransDetailResultSysPresenter _transDetailResultSysPresenter;
        private IExportDataPresenter _exportDataPresenter;
        private IImportEzhangguiPresenter _importEzhangguiPresenter;
        private IExportFinishPresenter _ExportFinishPresenter;


        /// <summary>
        /// The view and services come from the caller; other presenters are fetched later through
        /// ObjectGetter rather than injected.
        /// </summary>
        public DownloadOtherPresenter(IDownloadOtherService downloadOtherService, IDownloadDetailsView downloadDetailsView, 
            IShopCopyCommonService shopCopyCommonService, IExportFinishService ExportFinishService)
        {
            this._shopCopyCommonService = shopCopyCommonService;
            this._downloadOtherService = downloadOtherService;
            this._downloadDetailsView = downloadDetailsView;
            this._ExportFinishService = ExportFinishService;
        }

        /// <summary>
        /// Created through ObjectGetter on first read and reused afterward.
        /// </summary>
        public ITransDetailResultSysPresenter TransDetailResultSysPresenter
        {
            get
            {
                if (_transDetailResultSysPresenter == null)
                {
                    _transDetailResultSysPresenter = ObjectGetter.GetPresenter<ITransDetailResultSysPresenter>();
                }
                return _transDetailResultSysPresenter;
            }
        }

        public IExportDataPresenter ExportDataPresenter
        {
            get
            {
                if (_exportDataPresenter == null)
                {
                    _exportDataPresenter = ObjectGetter.GetPresenter<IExportDataPresenter>();
                }
                return _exportDataPresenter;
            }
        }

        public IImportEzhangguiPresenter ImportEzhangguiPresenter
        {
            get
            {
                if (_importEzhangguiPresenter == null)
                {
                    _importEzhangguiPresenter = ObjectGetter.GetPresenter<IImportEzhangguiPresenter>();
                }
                return _importEzhangguiPresenter;
            }
        }

        public IExportFinishPresenter ExportFinishPresenter
        {
            get
            {
                if (_ExportFinishPresenter == null)
                {
                    _ExportFinishPresenter = ObjectGetter.GetPresenter<IExportFinishPresenter>();
                }
                return _ExportFinishPresenter;
            }
        }

        /// <summary>
        /// The gather messages and source shops are read before ClearDownloadData runs.
        /// </summary>
        public void Start()
        {
            _downloadDetailsView.ShowView();
            //获取未获取商品数据
            IList<Sp_gatherMessage> spGatherMessageList = _downloadOtherService.GetSpGatherMessageByIsISBNList(false);
            //当前正在操作的资料来源店铺
            IList<Sp_gatherSourceSet> gatherSourceSetList = this._downloadOtherService.GetSpGatherSourceSetList();
            //---------------删除数据-----------------
            _downloadOtherService.ClearDownloadData();

            // The selection dialog appears only when both lists have rows; otherwise downloading
            // starts with whatever wait items are already stored.
            if (spGatherMessageList != null && spGatherMessageList.Count > 0
                && gatherSourceSetList != null && gatherSourceSetList.Count > 0)
            { 
                GetItemMessageView getItemMessageView = new GetItemMessageView(spGatherMessageList, gatherSourceSetList);
                // ShowDialog blocks until the dialog closes, so the dialog's public lists are
                // complete when they are read below.
                getItemMessageView.ShowDialog();


                IList<Sp_waitDownloadItem> spWaitDownloadItemList = getItemMessageView._spWaitDownloadItemList;
                // Stored wait items are replaced only when the dialog produced at least one; an
                // empty or null result leaves the earlier rows in place.
                if (spWaitDownloadItemList != null && spWaitDownloadItemList.Count > 0)
                {
                    _downloadOtherService.ClearSpWaitDownloadItem();
                    _downloadOtherService.InsertSpWaitDownloadItemList(spWaitDownloadItemList); 
                }

                if (getItemMessageView._spDownloadRecordList != null && getItemMessageView._spDownloadRecordList.Count > 0)
                {
                    _downloadOtherService.InsertSpDownloadRecordList(getItemMessageView._spDownloadRecordList);
                }

            }

            #region 开始下载

            //开始转换详情
            StartDwonload(); 
            #endregion
        }

        /// <summary>
        /// Resumes without the selection dialog; LastOpePresenter.OnContinue calls this when the
        /// last recorded step is StartExport.
        /// </summary>
        public void ResStart()
        {
            _downloadDetailsView.ShowView();
            //开始转换详情
            StartDwonload();
        }

        #region 开始下载
        private void StartDwonload()
        {
            // Recording StartExport first means a later resume through LastOpePresenter goes back
            // to ResStart.
            _shopCopyCommonService.UpdateOperation(StepEnum.StartExport);
            IList<Sp_waitDownloadItem> spWaitDownloadItemList = _downloadOtherService.GetSpwaitDownloadItem();
            // The count of downloads already counted as successful, passed to the service together
            // with the pending list.
            int successCount = _downloadOtherService.GetDownloadSuccessCount();

            if (spWaitDownloadItemList != null && spWaitDownloadItemList.Count > 0)
            {
                #region 显示进度条
                ProgressBarViewEntity viewEntity = new ProgressBarViewEntity();
                viewEntity.MaxValue = spWaitDownloadItemList.Count;
                viewEntity.CurValue = 0;
                viewEntity.ProgressInfo = "";
                viewEntity.TaskInfo = "正在初始化下载商品详情......";
                #endregion

                // The bar's maximum is the number of pending items; for example, 40 wait items
                // give a bar running from 0 to 40.
                _downloadDetailsView.InitialProgressBar(viewEntity.MaxValue);

                #region 注册下载进度条事件
                // Both handlers are attached before StartDownload runs, so the service's progress
                // and end events reach this presenter.
                _downloadOtherService.progressChangedEventHander += new ProgressChangedEventHandler(_downloadOtherService_progressChangedEventHander);
                _downloadOtherService.downloadEndEventHandler += new DownloadEndEventHandler(_downloadOtherService_downloadEndEventHandler); 
                #endregion

                //获取数据
                _downloadOtherService.StartDownload(spWaitDownloadItemList, successCount);

                
            }
            else
            {
                // No pending items: transform detail data is cleared, and DownloadEnd runs on a
                // background thread so its five-second wait does not block the caller. A
                // background thread does not keep the process alive.
                _downloadOtherService.ClearTransDetailData();
                Thread thread = new Thread(DownloadEnd);
                thread.IsBackground = true;
                thread.Start();
                
            }
        }

        /// <summary>
        /// 下载结束
        /// </summary>
        private void DownloadEnd()
        {
            // Runs either on the thread started above or on whatever thread raises the service's
            // end event.
            IList<TransDetailItemEntity> itemEntityList=this._downloadOtherService.GetTransDetailItemEntityList();
            TransDetailResultSysPresenter.Start(_downloadDetailsView as UserControl, itemEntityList);

            // Sleeps first and then checks, so at least 5000 ms pass even when
            // CommonData.isTransSuccess is already true. The loop continues until some other code
            // sets that flag.
            do
            {
                Thread.Sleep(5000);
            } while (!CommonData.isTransSuccess);
            // Reads isExportSet from the DownloadSet section of the AppConfig user config.
            bool isExportSet = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig",
                "DownloadSet", "isExportSet", ""));
            //导出助理
            if (isExportSet)
            {
                // ExportDataPresenter.Start itself waits for its export flag and then shows the
                // finish screen before it returns.
                ExportDataPresenter.Start(_downloadDetailsView as UserControl);
            }
            bool isImportUploadSet = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig",
                "DownloadSet", "isImportUploadSet", ""));

            //判断eZhanggui是否需要全部过滤
            if (isImportUploadSet)
            {
                // When import upload is enabled, an empty item list sets quanbuguolv to "1" and
                // goes straight to the finish screen. Otherwise quanbuguolv is set to "0" and the
                // import presenter starts.
                IList<Sp_item> list = this._ExportFinishService.SpitemList();
                if (list == null || list.Count == 0)
                {
                    ToolServer.ConfigData.SetUserConfig("AppConfig",
                    "DownloadSet", "quanbuguolv", "1");
                    // FinishExport is marshalled to the thread that owns ToolServer.InvokeLabel
                    // whenever DownloadEnd is running on another thread.
                    if (ToolServer.InvokeLabel.InvokeRequired)
                    {
                        FinishExportDelegate Finish = new FinishExportDelegate(FinishExport);
                        ToolServer.InvokeLabel.Invoke(Finish);
                    }
                    else
                    {
                        FinishExport();
                    }
                }
                else
                {
                    ToolServer.ConfigData.SetUserConfig("AppConfig",
                    "DownloadSet", "quanbuguolv", "0");
                    _ExportFinishService.FailExcel();
                    // Started directly on the current thread, which may be the background thread.
                    this.ImportEzhangguiPresenter.Start();
                }
            }
        }
        /// <summary>
        /// Signature that matches FinishExport, so it can be passed to Control.Invoke.
        /// </summary>
        public delegate void FinishExportDelegate();
        public void FinishExport()
        {
            // FailExcel runs before the finish presenter starts. The presenter is fetched fresh
            // from ObjectGetter here instead of through the cached property.
            _ExportFinishService.FailExcel();
            IExportFinishPresenter ExportFinishPresenter = ObjectGetter.GetPresenter<IExportFinishPresenter>();
            ExportFinishPresenter.Start();
        }

        /// <summary>
        /// 下载完成事件
        /// </summary>
        private void _downloadOtherService_downloadEndEventHandler(ProgressBarViewEntity viewEntity)
        {
            // Shows the final progress, then runs the rest of the completion flow on the thread
            // that raised the event.
            TransDetailResultProgress(viewEntity);
            DownloadEnd();
        }

        /// <summary>
        /// 显示下载进度
        /// </summary>
        void _downloadOtherService_progressChangedEventHander(ProgressBarViewEntity viewEntity)
        {
            // Progress updates are passed to the view unchanged.
            _downloadDetailsView.ShowCurrentProgress(viewEntity);
        }

        private void TransDetailResultProgress(ProgressBarViewEntity viewEntity)
        {
            // Does the same as the progress handler; it is used for the final update before
            // DownloadEnd.
            _downloadDetailsView.ShowCurrentProgress(viewEntity);
        }
        #endregion
        public void UpdateOperationData(OperationData data)
        {
            // Passes the data straight to the download service.
            this._downloadOtherService.UpdateOperationData(data);
        }
    }
}
