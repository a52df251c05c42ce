/*
 * Connects a picture-move service to its view: the service does the work and raises events, and
 * the presenter forwards each one to the view. The constructor subscribes four handlers to the
 * service's events, then links the view back to this presenter. Start shows the view with a list
 * of upload tasks. OnMoveItemsPics hands a map of item ids to names to the service to begin a
 * move. Progress and completion events then come back through the handlers and update the view.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.QuaveZa.DbEntity;
using Renrafen.Tool.QuaveZa.IPresenter;
using Renrafen.Tool.QuaveZa.IService;
using Renrafen.Tool.QuaveZa.IView;
using Renrafen.Tool.QuaveZa.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.QuaveZa.Presenter {
    /// <summary>
    /// 图片迁移的系统逻辑
    /// </summary>
    public class QuaveZaPicMovePresenter : IQuaveZaPicMovePresenter, IPresenterBase {
        /// <summary>
        /// The constructor subscribes this presenter's handlers to this service's events, so the
        /// service is the source of every progress update sent to the view.
        /// </summary>
        private IQuaveZaPicMoveService _quaveZaPicMoveService;
        private IQuaveZaPicMoveView _quaveZaPicMoveView;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="quaveZaPicMoveService"></param>
        /// <param name="quaveZaPicMoveView"></param>
        public QuaveZaPicMovePresenter(IQuaveZaPicMoveService quaveZaPicMoveService, 
            IQuaveZaPicMoveView quaveZaPicMoveView) {
            this._quaveZaPicMoveService = quaveZaPicMoveService;
            // The handlers subscribed here all call _quaveZaPicMoveView, which is assigned a few
            // lines below, so the service must not raise events until construction has finished.
            this._quaveZaPicMoveService.ProgressChanged += new CheckProgressChanged(this._quaveZaPicMoveService_ProgressChanged);
            this._quaveZaPicMoveService.EndProgressChanged += new EndProgressChanged(this._quaveZaPicMoveService_EndProgressChanged);
            this._quaveZaPicMoveService.InitialViewChanged += new InitialViewChanged(this._quaveZaPicMoveService_InitialViewChanged);
            this._quaveZaPicMoveService.EndAllProgressChanged += new EndAllProgressChanged(this._quaveZaPicMoveService_EndAllProgressChanged);
            this._quaveZaPicMoveView = quaveZaPicMoveView;
            // Gives the view a reference back to this presenter, completing the two-way link
            // between view and presenter.
            this._quaveZaPicMoveView.Presenter = this;
        }

        /// <summary>
        /// 迁移完成后的 回调方法
        /// </summary>
        void _quaveZaPicMoveService_EndAllProgressChanged() {
            //终止控件进度条并设置状态
            this._quaveZaPicMoveView.CompleteMoveTast();
        }

        /// <summary>
        /// 初始化视图时的 回调方法
        /// </summary>
        /// <param name="taskInfo"></param>
        /// <param name="maxValue"></param>
        /// <param name="minValue"></param>
        void _quaveZaPicMoveService_InitialViewChanged(string taskInfo, int maxValue, int minValue) {
            // Passes the task label and progress bounds straight through to the view; maxValue
            // comes before minValue here and in the view call.
            this._quaveZaPicMoveView.InitialView(taskInfo, maxValue, minValue);
        }

        /// <summary>
        /// 单个宝贝迁移完后的 回调方法
        /// </summary>
        /// <param name="currentCount"></param>
        /// <param name="progressInfo"></param>
        /// <param name="picMoveItem">已迁移的宝贝</param>
        void _quaveZaPicMoveService_EndProgressChanged(int currentCount, string progressInfo, QuaveZaPicMoveItemViewEntity picMoveItem) {
            // Both progress handlers make the same two calls: they set the count and text, then
            // refresh the row for the item. This one reports a finished item, the other an
            // uploaded picture.
            this._quaveZaPicMoveView.SetCurrentProgress(currentCount, progressInfo);
            this._quaveZaPicMoveView.RefreshMoveInfo(picMoveItem);
        }

        /// <summary>
        /// 当前上传的图片 回调方法
        /// </summary>
        /// <param name="uploadedCount"></param>
        /// <param name="uploadProgressInfo"></param>
        /// <param name="picMoveItem"></param>
        void _quaveZaPicMoveService_ProgressChanged(int uploadedCount, string uploadProgressInfo, QuaveZaPicMoveItemViewEntity picMoveItem) {
            this._quaveZaPicMoveView.SetCurrentProgress(uploadedCount, uploadProgressInfo);
            this._quaveZaPicMoveView.RefreshMoveInfo(picMoveItem);
        }

        /// <summary>
        /// 业务逻辑的启动方法
        /// </summary>
        /// <param name="uploadTaskDetailList">上传任务</param>
        public void Start(IList<UploadTaskDetail> uploadTaskDetailList) {
            //展现视图
            this._quaveZaPicMoveView.ShowView(uploadTaskDetailList);
        }

        /// <summary>
        ///  展示图片迁移的入口
        /// </summary>
        /// <param name="uploadTaskDetailList"></param>
        /// <param name="isCloseFlag"></param>
        public void Start(IList<UploadTaskDetail> uploadTaskDetailList, bool isCloseFlag) {
            // Like the one-argument overload, only the task list reaches the view.
            this._quaveZaPicMoveView.ShowView(uploadTaskDetailList);
        }

        /// <summary>
        /// 迁移宝贝的图片
        /// </summary>
        /// <param name="itemIdToNames"></param>
        public void OnMoveItemsPics(IDictionary<int, string> itemIdToNames) {
            //迁移宝贝的图片
            this._quaveZaPicMoveService.Start(itemIdToNames);
        }

        /// <summary>
        /// Looks up picture records for the given item ids through the service and returns its
        /// result unchanged.
        /// </summary>
        public IList<Sp_pictures> GetSpPictruesListByItemIds(IList<int> itemIdList) {
            return _quaveZaPicMoveService.GetSpPictruesListByItemIds(itemIdList);
        }

    }
}
