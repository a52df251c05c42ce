/*
 * Upload result view contract, paired with IUploadResultPresenter through the Presenter property.
 * The presenter fills the view with filter choices, result lists and counts. GetRowsCount lets
 * callers read how many rows the view currently shows.
 */
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Upload.IPresenter;

namespace Renrafen.Tool.ComModule.Upload.IView
{
    interface IUploadResultView:IViewBase
    {
        int GetRowsCount();
        IUploadResultPresenter Presenter { get; set; }
        void InitialView(IList<Bean> shops, IList<Bean> uploadStates, IList<int> batchEditTypeList);
        void ShowUploadResult(int shopId, int uploadState, IList<Sp_uploadTaskDetail> uploadTaskDetails);
        /// <summary>
        /// 显示上传结果列表
        /// </summary>
        /// <param name="shopId">店铺id</param>
        /// <param name="uploadState">店铺状态</param>
        /// <param name="uploadTaskDetails">结果列表</param>
        /// <param name="showMovePhoto">显示图片移动按钮</param>
        void ShowUploadResult(int shopId, int uploadState, IList<Sp_uploadTaskDetail> uploadTaskDetails, bool showMovePhoto);
        /// <summary>
        /// Updates the message of a single task, identified by its upload task id, instead of
        /// replacing the whole list.
        /// </summary>
        void ShowUploadResult(int uploadTaskId, string uploadMsg);
        void ShowMsg(int successCount, int failCount);
    }
}
