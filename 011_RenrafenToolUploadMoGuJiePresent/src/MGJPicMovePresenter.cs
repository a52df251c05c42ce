/*
 * Connects a picture-move service to its view and passes data requests through to the services.
 * The constructor subscribes five service events that drive the view: initialization sets the
 * progress range and caption, two progress events update the current count and text, a per-item
 * state change refreshes one row, and the final event marks the whole task done. Start shows the
 * view with a list of task details, and OnMoveItemsPics begins the move. The remaining methods
 * read or update task details through the upload-result service or the move service.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.UploadMoGuJie.IService;
using Renrafen.Tool.UploadMoGuJie.IView;
using Renrafen.Tool.UploadMoGuJie.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.UploadMoGuJie.DbEntity;

namespace Renrafen.Tool.UploadMoGuJie.Presenter
{
    /// <summary>
    /// 商品图片移动界面Presenter
    /// </summary>
    public class MGJPicMovePresenter : IMGJPicMovePresenter 
    {
        private IMGJPicMoveService _mgjPicMoveService;
        private IMGJPicMoveView _mgjPicMoveView;
        private IMGJUploadResultService _mgjUploadResultService;
        public MGJPicMovePresenter(IMGJPicMoveService mgjPicMoveService, IMGJPicMoveView mgjPicMoveView, IMGJUploadResultService mgjUploadResultService)
        {
            _mgjPicMoveService = mgjPicMoveService;
            _mgjPicMoveService.ProgressChanged += new CheckProgressChanged(_mgjPicMoveService_ProgressChanged);
            _mgjPicMoveService.EndProgressChanged += new EndProgressChanged(_mgjPicMoveService_EndProgressChanged);
            _mgjPicMoveService.InitialViewChanged += new InitialViewChanged(_mgjPicMoveService_InitialViewChanged);
            _mgjPicMoveService.EndAllProgressChanged += new EndAllProgressChanged(_mgjPicMoveService_EndAllProgressChanged);
            _mgjPicMoveService.SetMoveStateChanged += new SetMoveStateChanged(_mgjPicMoveService_SetMoveStateChanged);

            _mgjPicMoveView = mgjPicMoveView;
            _mgjPicMoveView.Presenter = this;

            _mgjUploadResultService = mgjUploadResultService;
        }

        /// <summary>
        /// Only the row for the changed item is refreshed.
        /// </summary>
        void _mgjPicMoveService_SetMoveStateChanged(MGJPicMoveItemViewEntity picMoveItem)
        {
            _mgjPicMoveView.RefreshMoveInfo(picMoveItem);
        }

        void _mgjPicMoveService_EndAllProgressChanged()
        {
            _mgjPicMoveView.CompleteMoveTast();
        }

        void _mgjPicMoveService_InitialViewChanged(string taskInfo, int maxValue, int minValue)
        {
            _mgjPicMoveView.InitialView(taskInfo,maxValue, minValue);

        }

        /// <summary>
        /// The item argument is not used; only the count and text reach the view, as with the
        /// per-upload progress event.
        /// </summary>
        void _mgjPicMoveService_EndProgressChanged(int currentCount, string progressInfo,MGJPicMoveItemViewEntity picMoveItem)
        {
            _mgjPicMoveView.SetCurrentProgress(currentCount, progressInfo);
        }

        void _mgjPicMoveService_ProgressChanged(int uploadedCount, string uploadProgressInfo, MGJPicMoveItemViewEntity picMoveItem)
        {
            _mgjPicMoveView.SetCurrentProgress(uploadedCount, uploadProgressInfo);

        }

        /// <summary>
        /// 显示界面
        /// </summary>
        public void Start(IList<UploadTaskDetail> uploadTaskDetailList)
        {
            _mgjPicMoveView.ShowView(uploadTaskDetailList);
        }
        /// <summary>
        /// 显示界面
        /// </summary>
        public void Start(IList<UploadTaskDetail> uploadTaskDetailList,bool isCloseFlag)
        {
            _mgjPicMoveView.ShowView(uploadTaskDetailList,isCloseFlag);
        }
        /// <summary>
        /// 批量移动商品图片
        /// </summary>
        /// <param name="itemIdToNames"></param>
        public void OnMoveItemsPics(IDictionary<int, string> itemIdToNames)
        {
            // Keys are item ids and values are names. The service does the work and reports back
            // through the events subscribed in the constructor.
            _mgjPicMoveService.Start(itemIdToNames);
        }


        public IList<Sp_pictures> GetSpPictruesListByItemIds(IList<int> itemIdList)
        {
            return _mgjPicMoveService.GetSpPictruesListByItemIds(itemIdList);
        }

        /// <summary>
        /// Task details are read and written through the upload-result service rather than the move
        /// service.
        /// </summary>
        public void UpdateUploadTaskDetail(UploadTaskDetail uploadTaskDetail)
        {
            _mgjUploadResultService.UpdateUploadTaskDetail(uploadTaskDetail);
        }

        public IList<UploadTaskDetail> GetUploadTaskDetailList()
        {
            return _mgjUploadResultService.GetUploadTaskDetailList();
        }


        public IList<UploadTaskDetail> GetMoveTaskDetailList(List<int> itemIdList)
        {
            // An empty id list returns a new empty list without calling the service.
            if (itemIdList.Count <= 0)
            {
                return new List<UploadTaskDetail>();
            }
            return _mgjPicMoveService.GetMoveTaskDetailList(itemIdList); 
        }
    }
}
