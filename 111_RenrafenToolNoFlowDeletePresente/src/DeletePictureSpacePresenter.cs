/*
 * Presenter for the picture-space deletion screen that links its view to a data service and to a
 * product-picture fetching service. The constructor points the view back at this presenter and
 * sets the tool code on the data service. Add, read and clear calls for item lists and item
 * contents go straight to that data service. GetShopItemPicByOnlinekey sets up the view's progress
 * bar and starts the fetch. The fetching service then reports back through two events, which are
 * forwarded to the view first as progress updates and finally as success and failure counts that
 * close the bar.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.NoFlowDelete.IPresenter;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.NoFlowDelete.IView;
using Renrafen.Tool.NoFlowDelete.DbEntity;
using Renrafen.Tool.NoFlowDelete.ViewEntity;
using Renrafen.Tool.NoFlowDelete.IService;
using Renrafen.Tool.NoFlowDelete.Common;
using Renrafen.Tool.ComModule.DbEntity;
namespace Renrafen.Tool.NoFlowDelete.Presenter
{
    public class DeletePictureSpacePresenter : IDeletePictureSpacePresenter
    {
		private IDeletePictureSpaceView _deletePictureSpaceView;
        private IDeletePictureSpaceService _deletePictureSpaceService;
		private INoFlowDeletePresenter _noFlowDeletePresenter;
        /// <summary>
        /// Setting the view's Presenter here is what lets the view call back into this object, and
        /// ToolCode is set before any data call so that later service calls carry the tool code
        /// from CommonData.
        /// </summary>
        public DeletePictureSpacePresenter(IDeletePictureSpaceView deletePictureSpaceView, IDeletePictureSpaceService deletePictureSpaceService)
        {
            _deletePictureSpaceView = deletePictureSpaceView;
            _deletePictureSpaceView.Presenter = this;
            _deletePictureSpaceService = deletePictureSpaceService;
            _deletePictureSpaceService.ToolCode = CommonData.ToolCode;
        }
		/// <summary>
		/// Resolved through ObjectGetter on first read and cached afterwards; assigning a value
		/// replaces the cached presenter, and assigning null makes the next read resolve it again.
		/// </summary>
		public INoFlowDeletePresenter NoFlowDeletePresenter
        {
            get
            {
                if (_noFlowDeletePresenter == null)
                {
                    _noFlowDeletePresenter = ObjectGetter.GetPresenter<INoFlowDeletePresenter>();
                }
                return _noFlowDeletePresenter;
            }
            set
            {
                _noFlowDeletePresenter = value;
            }
        }
        private IGetProductPicInfoService _getProductPicInfoService;
        public IGetProductPicInfoService GetProductPicInfoService
        {
            // The two event handlers are attached only when this getter creates the service
            // itself, once per cached instance; a service assigned through the setter gets no
            // handlers from this class, so its progress and completion reach the view only if they
            // were wired elsewhere.
            get
            {
                if (_getProductPicInfoService == null)
                {
                    _getProductPicInfoService = ObjectGetter.GetService<IGetProductPicInfoService>();
                    _getProductPicInfoService.GatherProductPicProgressChanged += new GatherProductPicProgressChangedEventHandler(_getProductPicInfoService_GatherProductPicProgressChanged);
                    _getProductPicInfoService.GatherProductPicCompleted += new GatherProductPicCompletedEventHandler(_getProductPicInfoService_GatherProductPicCompleted);
                }
                return _getProductPicInfoService;
            }
            set
            {
                _getProductPicInfoService = value;
            }
        }

        public void StartView()
        {
            _deletePictureSpaceView.ShowView();
        }

        public void AddSpItemList(IList<Sp_itemList> itemList)
        {
            _deletePictureSpaceService.AddSpItemList(itemList);
        }

        public IList<Sp_itemList> GetSpItemList()
        {
            return _deletePictureSpaceService.GetSpItemList();
        }

        public void DeleteSpItemList()
        {
            _deletePictureSpaceService.DeleteSpItemList();
        }

        public void GetShopItemPicByOnlinekey(IList<string> onlinekeyLst, out string errorInfo)
        {
            // errorInfo is cleared on entry and not set again in this method, so callers get an
            // empty string both for an empty list and after the fetch has been started.
            errorInfo = string.Empty;
            if (onlinekeyLst.Count <= 0)
            {
                return;
            }
            ProgressBarViewEntity progressBarViewEntity = new ProgressBarViewEntity();
            // The bar opens at 0 of 1 before any result arrives; the service's progress events
            // carry their own current and maximum values, which replace these through
            // ShowCurrentProgress.
            progressBarViewEntity.MaxValue = 1;
            progressBarViewEntity.CurValue = 0;
            progressBarViewEntity.TaskInfo = "正在从店铺中获取商品图片信息，请稍候...";
            progressBarViewEntity.ProgressInfo = string.Format("共{0}个商品，已获取{1}个，剩余{2}个", progressBarViewEntity.MaxValue,
                progressBarViewEntity.CurValue, progressBarViewEntity.MaxValue - progressBarViewEntity.CurValue);
            _deletePictureSpaceView.InitialProgressBar(progressBarViewEntity.TaskInfo,
                progressBarViewEntity.MaxValue, progressBarViewEntity.CurValue);
            // Reading the property here creates and wires the service on first use, so both
            // handlers are attached before the fetch begins.
            GetProductPicInfoService.StartGetProductPic(onlinekeyLst);
        }

        /// <summary>
        /// 获取商品图片信息进度改变
        /// </summary>
        /// <param name="viewEntity"></param>
        void _getProductPicInfoService_GatherProductPicProgressChanged(ProgressBarViewEntity viewEntity)
        {
            _deletePictureSpaceView.ShowCurrentProgress(viewEntity);
        }

        /// <summary>
        /// 获取商品图片信息完成
        /// </summary>
        /// <param name="successCount"></param>
        /// <param name="failureCount"></param>
        void _getProductPicInfoService_GatherProductPicCompleted(int successCount, int failureCount)
        {
            _deletePictureSpaceView.HideProgressBar(successCount, failureCount);
        }

        public IList<Sp_itemContent> GetSpItemContentLst()
        {
            return _deletePictureSpaceService.GetAllSpItemContentLst();
        }

        public void ClearAllProSpItemContent()
        {
            _deletePictureSpaceService.DeleteAllSpItemContent();
        }
    }
}
