/*
 * Presenter for moving item pictures. It opens the view with upload task details, starts the move
 * in the picture move service, and relays that service's events to the view. The handlers are
 * attached in the constructor, so every move started through OnMoveItemsPics reports its setup,
 * per-item state, progress and completion to the view. Task detail reads and updates go to the
 * upload result service, and the picture and move task lists come from the picture move service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Renrafen.ToolBox.Common;
using Renrafen.Tool.Weidian.IService;
using Renrafen.Tool.Weidian.IView;
using Renrafen.Tool.Weidian.IPresenter;
using Renrafen.Tool.Weidian.ViewEntity;
using Renrafen.Tool.Weidian.DbEntity;

namespace Renrafen.Tool.Weidian.Presenter
{
    /// <summary>
    /// 图片转移Presenter
    /// </summary>
    public class VDPicMovePresenter : IVDPicMovePresenter, IPresenterBase
    {
        private IVDPicMoveService _vdPicMoveService;
        private IVDPicMoveView _vdPicMoveView;
        private IVDUploadResultService _vdUploadResultService;
        #region 构造函数
        public VDPicMovePresenter(IVDPicMoveService vdPicMoveService, IVDPicMoveView vdPicMoveView, IVDUploadResultService vdUploadResultService)
        {
            _vdPicMoveService = vdPicMoveService;
            // All five service events are subscribed here, before the view is stored. This class
            // never detaches them.
            _vdPicMoveService.ProgressChanged += new CheckProgressChanged(_vdPicMoveService_ProgressChanged);
            _vdPicMoveService.EndProgressChanged += new EndProgressChanged(_vdPicMoveService_EndProgressChanged);
            _vdPicMoveService.InitialViewChanged += new InitialViewChanged(_vdPicMoveService_InitialViewChanged);
            _vdPicMoveService.EndAllProgressChanged += new EndAllProgressChanged(_vdPicMoveService_EndAllProgressChanged);
            _vdPicMoveService.SetMoveStateChanged += new SetMoveStateChanged(_vdPicMoveService_SetMoveStateChanged);
            _vdPicMoveView = vdPicMoveView;
            _vdPicMoveView.Presenter = this;
            _vdUploadResultService = vdUploadResultService;
        }
        #endregion

        #region 内部事件
        void _vdPicMoveService_SetMoveStateChanged(VDPicMoveItemViewEntity picMoveItem)
        {
            _vdPicMoveView.RefreshMoveInfo(picMoveItem);
        }

        void _vdPicMoveService_EndAllProgressChanged()
        {
            //当处理完成时候显示
            _vdPicMoveView.CompleteMoveTast();
        }

        void _vdPicMoveService_InitialViewChanged(string taskInfo, int maxValue, int minValue)
        {
            _vdPicMoveView.InitialView(taskInfo, maxValue, minValue);
        }

        /// <summary>
        /// The per-item end event and the progress event both update the same progress display.
        /// Neither handler passes the item entity it receives on to the view.
        /// </summary>
        void _vdPicMoveService_EndProgressChanged(int currentCount, string progressInfo, VDPicMoveItemViewEntity picMoveItem)
        {
            _vdPicMoveView.SetCurrentProgress(currentCount, progressInfo);
        }

        void _vdPicMoveService_ProgressChanged(int uploadedCount, string uploadProgressInfo, VDPicMoveItemViewEntity picMoveItem)
        {
            _vdPicMoveView.SetCurrentProgress(uploadedCount, uploadProgressInfo);
        }
        #endregion

        #region IVDPicMovePresenter 成员

        public void Start(IList<UploadTaskDetail> uploadTaskDetailList)
        {
            _vdPicMoveView.ShowView(uploadTaskDetailList);
        }

        /// <summary>
        /// This overload also passes isCloseFlag to the view. The single-argument Start calls the
        /// view's ShowView overload without it.
        /// </summary>
        public void Start(IList<UploadTaskDetail> uploadTaskDetailList, bool isCloseFlag)
        {
            _vdPicMoveView.ShowView(uploadTaskDetailList, isCloseFlag);
        }

        public void OnMoveItemsPics(IDictionary<int, string> itemIdToNames)
        {
            // Only starts the service. The results reach the view through the event handlers
            // above.
            _vdPicMoveService.Start(itemIdToNames);
        }

        public IList<VDSp_pictures> GetSpPictruesListByItemIds(IList<int> itemIdList)
        {
            return _vdPicMoveService.GetSpPictruesListByItemIds(itemIdList);
        }

        public void UpdateUploadTaskDetail(UploadTaskDetail uploadTaskDetail)
        {
            _vdUploadResultService.UpdateUploadTaskDetail(uploadTaskDetail);
        }

        public IList<UploadTaskDetail> GetUploadTaskDetailList()
        {
            return _vdUploadResultService.GetUploadTaskDetailList();
        }
        #endregion

        public IList<UploadTaskDetail> GetMoveTaskDetailList(List<int> itemIdList)
        {
            // An empty id list returns a new empty list without calling the service. The list must
            // not be null, because Count is read first.
            if (itemIdList.Count <= 0)
            {
                return new List<UploadTaskDetail>();
            }
            return _vdPicMoveService.GetMoveTaskDetailList(itemIdList);
        }
    }
}
