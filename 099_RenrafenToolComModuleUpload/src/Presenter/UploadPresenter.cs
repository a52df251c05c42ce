/*
 * Runs one upload session and shows its results. Start or Reupload sizes a progress bar from the
 * service's count of Uploading task details and then tells the service to upload. The service's
 * events drive the rest: ProgressChanged moves the bar, MovePhotoBeforeUpload moves item pictures
 * first, and UploadEnded builds the result view, caches uploaded items and raises UploadEnd.
 * Fields set by Start (edit types, system ids, move-photo flag) are read later by the end handler,
 * so Start must run before the service finishes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.Tool.ComModule.Upload.IPresenter;
using Renrafen.Tool.ComModule.Upload.IService;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Upload.IView;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Upload.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.PicMove.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using System.Windows;

namespace Renrafen.Tool.ComModule.Upload.Presenter
{
    /// <summary>
    /// Wires its view and service in the constructor and forwards ToolCode to its child presenters.
    /// </summary>
    internal class UploadPresenter : CommonBasePresenter, IUploadPresenter
    {
        /// <summary>
        /// Edit types of the current run; stored by Start and handed to the result view when the
        /// upload ends.
        /// </summary>
        private IList<Int32> _batchEditTypeList;
        private IProgressBarPresenter _progressBarPresenter;
        private IUploadResultPresenter _uploadResultPresenter;
        private IPicMovePresenter _picMovePresenter;
        private IUploadView _uploadView;
        private IUploadService _uploadService;
        /// <summary>
        /// System ids passed to GetShops when the upload ends; only the three-argument Start and
        /// Reupload set it, so Start(list, bool) keeps whatever an earlier call left.
        /// </summary>
        private List<int> _sysList;
        // 是否显示移图页签
        private Boolean _showMovePhoto = false;

        public UploadPresenter(
            IUploadService uploadService,
            IUploadView uploadView,
            IProgressBarPresenter progressBarPresenter,
            IUploadResultPresenter uploadResultPresenter)
        {
            _uploadView = uploadView;
            // The view gets a back-reference so its events can call into this presenter.
            _uploadView.Presenter = this;

            _progressBarPresenter = progressBarPresenter;
            _uploadResultPresenter = uploadResultPresenter;

            _uploadService = uploadService;
            // All three service events are subscribed here, before any Start call, so no progress
            // or end notification is missed.
            _uploadService.ProgressChanged += new UploadProgressChanged(uploadService_ProgressChangedEventHandler);
            _uploadService.UploadEnded += new UploadEnded(uploadService_UploadEndedEventHandler);
            _uploadService.MovePhotoBeforeUpload += _uploadService_MovePhotoBeforeUpload;

            RegisterService(_uploadService);
        }

        /// <summary>
        /// 上传之前的移图处理
        /// </summary>
        /// <param name="dicItemNeedMovePhoto"></param>
        void _uploadService_MovePhotoBeforeUpload(Dictionary<int, IList<int>> dicItemNeedMovePhoto)
        {
            // A null or empty map means no pictures need moving, and the upload goes on without a
            // move.
            if (dicItemNeedMovePhoto == null || dicItemNeedMovePhoto.Count <= 0)
            {
                return;
            }
            //针对不同店铺，在上传前进行移图处理
            foreach (var item in dicItemNeedMovePhoto)
            {
                // Each entry's key is not used; only entries with at least one item id trigger a
                // move, and each list is passed with a second argument of 0.
                if (item.Value.Count > 0)
                {
                    this.PicMovePresenter.MoveItemsPics(item.Value, 0);
                }
            }
        }

        /// <summary>
        /// 移图相关的Presenter
        /// </summary>
        public IPicMovePresenter PicMovePresenter
        {
            get
            {
                // Fetches the presenter from ObjectGetter on every read and stamps the current
                // ToolCode on it, so a value assigned through the setter is replaced on the next
                // read.
                _picMovePresenter = ObjectGetter.GetPresenter<IPicMovePresenter>();
                _picMovePresenter.ToolCode = this.ToolCode;
                return _picMovePresenter;
            }
            set { _picMovePresenter = value; }
        }

        /// <summary>
        /// 上传进度条进度变化事件
        /// </summary>
        /// <param name="uploadedCount"></param>
        private void uploadService_ProgressChangedEventHandler(int uploadedCount, string uploadProgressInfo)
        {
            // Passes the count and info text straight to the progress bar presenter.
            _progressBarPresenter.SetCurrentProgress(uploadedCount, uploadProgressInfo);
        }

        /// <summary>
        /// 上传完成事件
        /// </summary>
        /// <param name="successCount"></param>
        /// <param name="failCount"></param>
        private void uploadService_UploadEndedEventHandler(int successCount, int failCount)
        {
            // Any exception in building the result view is logged and swallowed, and then
            // UploadEnd is not raised.
            try
            {
                IList<Bean> shops = _uploadService.GetShops(_sysList);
                IList<Bean> uploadStates = _uploadService.GetUploadStates();
                _uploadResultPresenter.InitialView(
                    shops,
                    uploadStates, _batchEditTypeList);
                // Picks the result tab: failures shown first (2), else Ready items (0), else
                // successes (1). Example: 0 failed and 3 Ready gives index 0 with those 3 rows.
                // The starting value 3 is always overwritten.
                int showFromIndex = 3;
                IList<Sp_uploadTaskDetail> uploadStatesToShow = new List<Sp_uploadTaskDetail>();
                //查询上传结果
                uploadStatesToShow = _uploadService.GetUploadResult(0, Sp_uploadTaskDetail.UploadStateEnum.UploadFail, string.Empty);
                // A null list and an empty one are treated the same way, falling through to the
                // next state.
                if (uploadStatesToShow == null || uploadStatesToShow.Count <= 0)
                {
                    uploadStatesToShow = _uploadService.GetUploadResult(0, Sp_uploadTaskDetail.UploadStateEnum.Ready, string.Empty);
                    if (uploadStatesToShow == null || uploadStatesToShow.Count <= 0)
                    {
                        uploadStatesToShow = _uploadService.GetUploadResult(0, Sp_uploadTaskDetail.UploadStateEnum.UploadSuccess, string.Empty);
                        showFromIndex = 1;
                    }
                    else
                    {
                        //显示待上传
                        showFromIndex = 0;
                    }
                }
                else
                {
                    //显示失败
                    showFromIndex = 2;
                }
                //记录到上传成功缓存里
                UploadToCache();
                //显示上传结果
                _uploadResultPresenter.ShowUploadResult(0, showFromIndex, uploadStatesToShow, _showMovePhoto);
                // The counts come from the service's event, not from the list chosen for display.
                _uploadResultPresenter.ShowMsg(successCount, failCount);
                // The result control replaces the progress bar in the upload view.
                _uploadView.ShowUploadResult(_uploadResultPresenter.UploadResultView);
                if (UploadEnd != null)
                {
                    UploadEnd(new UploadEndEventArgs() { SuccessCount = successCount, FailCount = failCount });
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
        }

        /// <summary>
        /// 上传后记录到静态变量上传成功里
        /// </summary>
        private void UploadToCache()
        {
            // Re-queries all successful details across shops (shop id 0) rather than reusing the
            // list chosen for display.
            IList<Sp_uploadTaskDetail> uploadedTaskDetails = _uploadService.GetUploadResult(0, Sp_uploadTaskDetail.UploadStateEnum.UploadSuccess, string.Empty);
            // Joins the Uploadentityid values of the successful details into one id string for the
            // item query.
            string itemId = Sp_uploadTaskDetail.ConnectValuesWithChar(uploadedTaskDetails, "Uploadentityid", WrapCharType.None, true);
            // With no successful uploads there is nothing to cache, and the item query is skipped.
            if (string.IsNullOrEmpty(itemId))
            {
                return;
            }
            IList<Sp_item> items = _uploadService.GetSpItemListByIdList(itemId);
            foreach (Sp_item item in items)
            {
                // Items whose Shopid is zero or negative are not added to the shop cache.
                if (item.Shopid > 0)
                {
                    ToolServer.ShopData.AddItemWhichUplaodedToCache(item.Shopid, item.Name, item.Code);
                }
            }
        }

        /// <summary>
        /// 工具代码
        /// </summary>
        public new string ToolCode
        {
            get
            {
                return base.ToolCode;
            }
            set
            {
                // Setting the code also pushes it to the progress and result presenters, so set it
                // before they build views.
                base.ToolCode = value;
                _progressBarPresenter.ToolCode = value;
                _uploadResultPresenter.ToolCode = value;
            }
        }

        /// <summary>
        /// 获取View
        /// </summary>
        public UserControl UploadView
        {
            // Null if the injected view is not a UserControl.
            get { return _uploadView as UserControl; }
        }

        /// <summary>
        /// 开始上传
        /// </summary>
        /// <param name="taskInfo">任务信息</param>
        /// <param name="uploadServiceName">上传任务的类名，如：DelistingPaipaiService、UpdateNamePaipaiService</param>
        public void Start(string taskInfo, string uploadServiceName)
        {
            // Only sizes and shows the progress bar; unlike the other Start overloads, it does not
            // call StartUpload.
            int itemCount = _uploadService.GetUploadTaskDeailsCount(Sp_uploadTaskDetail.UploadStateEnum.Uploading);
            _progressBarPresenter.InitialView(taskInfo, itemCount, 0);
            _uploadView.ShowProcessBar(_progressBarPresenter.ProgressBarView);
        }

        /// <summary>
        /// 开始上传
        /// </summary>
        /// <param name="batchEditTypeList">变更列表，如果是[]，表示全部上传，如果有值，表示只上传指定的变更类型</param>
        public void Start(IList<Int32> batchEditTypeList)
        {
            // Defaults to showing the move-photo tab.
            Start(batchEditTypeList, true);
        }
        public void Start(IList<Int32> batchEditTypeList, bool showMovePhoto)
        {
            //是否显示移图页签，
            _showMovePhoto = showMovePhoto;
            _batchEditTypeList = batchEditTypeList;
            // The bar's maximum is the number of details already in the Uploading state when Start
            // runs.
            int itemCount = _uploadService.GetUploadTaskDeailsCount(Sp_uploadTaskDetail.UploadStateEnum.Uploading);
            _progressBarPresenter.InitialView("正在上传商品", itemCount, 0);
            _uploadView.ShowProcessBar(_progressBarPresenter.ProgressBarView);
            // Starts the service last, after the bar is visible, so early progress events have a
            // bar to update.
            _uploadService.StartUpload();
        }
        public void Start(IList<Int32> batchEditTypeList, List<int> sysIdList, bool showMovePhoto)
        {
            //是否显示移图页签，
            _showMovePhoto = showMovePhoto;
            _batchEditTypeList = batchEditTypeList;
            // A null list is stored as is and later passed to GetShops.
            _sysList = sysIdList;
            int itemCount = _uploadService.GetUploadTaskDeailsCount(Sp_uploadTaskDetail.UploadStateEnum.Uploading);
            _progressBarPresenter.InitialView("正在上传商品", itemCount, 0);
            _uploadView.ShowProcessBar(_progressBarPresenter.ProgressBarView);
            _uploadService.StartUpload();
        }

        /// <summary>
        /// 开始上传
        /// </summary>
        public void Reupload()
        {
            // Null edit types and system ids, with the move-photo tab shown.
            Reupload(null, true);
        }

        /// <summary>
        /// 开始上传
        /// </summary>
        public void Reupload(IList<Int32> batchEditTypeList, bool showMovePhoto)
        {
            Reupload(batchEditTypeList, null, showMovePhoto);
        }
        public void Reupload(IList<Int32> batchEditTypeList, List<int> sysIdList, bool showMovePhoto)
        {
            int failCount = _uploadService.GetUploadTaskDeailsCount(Sp_uploadTaskDetail.UploadStateEnum.UploadFail);
            // The service's Reupload runs before Start, so the Uploading count that Start reads is
            // taken after that step.
            _uploadService.Reupload();
            // Goes through the three-argument Start, so _sysList is overwritten, with null when
            // coming from the shorter overloads.
            Start(batchEditTypeList, sysIdList, showMovePhoto);
        }

        public void OnStop()
        {
            // Stop is only called while the service reports it is executing.
            if (_uploadService.InExc)
            {
                _uploadService.Stop();
            }
        }

        /// <summary>
        /// 上传完成事件
        /// </summary>
        public event UploadEndEventHandler UploadEnd;
    }
}
