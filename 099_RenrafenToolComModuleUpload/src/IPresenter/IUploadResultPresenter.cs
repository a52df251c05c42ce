/*
 * Presenter contract behind the upload result screen. InitialView fills the view with shop and
 * upload-state choices and with batch edit types. ShowUploadResult and ShowMsg push a result list
 * and the success and failure counts to the view. The On-prefixed methods take the ids, filters or
 * entities that each row action needs, such as querying by shop, state and search name, moving
 * pictures, viewing, modifying, batch editing and exporting items.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Upload.IPresenter
{
    interface IUploadResultPresenter:ICommonPresenterBase
    {
        UserControl UploadResultView { get; }
        void InitialView(IList<Bean> shops, IList<Bean> uploadStates, IList<int> batchEditTypeList);
        /// <summary>
        /// This overload has no showMovePhoto flag; the other overload adds that flag to control
        /// the picture-move button.
        /// </summary>
        void ShowUploadResult(int shopId, int uploadState, IList<DbEntity.Sp_uploadTaskDetail> uploadTaskDetails);
        /// <summary>
        /// 显示上传结果
        /// </summary>
        /// <param name="shopId">店铺id</param>
        /// <param name="uploadState">上传状态</param>
        /// <param name="uploadTaskDetails">上传任务详细信息</param>
        /// <param name="showMovePhoto">显示图片移动按钮</param>
        void ShowUploadResult(int shopId, int uploadState, IList<DbEntity.Sp_uploadTaskDetail> uploadTaskDetails, bool showMovePhoto);
        void ShowMsg(int successCount, int failCount);
        void OnQueryUploadResult(int shopId, DbEntity.Sp_uploadTaskDetail.UploadStateEnum uploadState, string searchName);
        void OnPictureMove(IList<int> itemIds);
        void OnModifyItem(int uploadTaskId, int itemId, int sysId);
        /// <summary>
        /// 批量修改商品信息
        /// </summary>
        /// <param name="itemList">评价、阿里同款等标记实体列表</param>
        /// <param name="itemId">商品ID</param>
        void OnModifyItemList(IList<ItemEditObjForUpload> itemList,int itemId);
        void OnViewItem(int itemId);
        void OnBatchModifyItems(IList<int> itemIds, Batch.ViewEntity.BatchEditTypeEnum editType, string editValue);
        void OnExportItem(IList<ViewEntity.ExportViewEntity> exportViewEntityList);
    }
}
