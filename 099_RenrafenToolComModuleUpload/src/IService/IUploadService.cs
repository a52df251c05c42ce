/*
 * Service contract that drives the upload queue and reports on it. Callers attach to the three
 * events to hear about progress, the end of a run, and items whose photos need moving before
 * upload. StartUpload and Reupload begin a run, Stop halts it, and InExc tells whether one is
 * executing. The remaining members read items, shops, upload states, per-state counts and stored
 * results, and write a task's upload message.
 */
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Upload.IService
{
    /// <summary>
    /// Reports a count of uploaded tasks together with text describing the current progress.
    /// </summary>
    public delegate void UploadProgressChanged(int uploadedCount,string uploadProgressInfo); 
    /// <summary>
    /// Carries the final success and failure counts of a run.
    /// </summary>
    public delegate void UploadEnded(int successCount, int failCount);
    public delegate void MovePhotoBeforeUploadHandler(Dictionary<int, IList<int>> dicItemNeedMovePhoto);

    interface IUploadService : ICommonServiceBase
    {
        Sp_item GetItem(int id);
        /// <summary>
        /// 上传中事件
        /// </summary>
        event UploadProgressChanged ProgressChanged;
        /// <summary>
        /// 上传完成事件
        /// </summary>
        event UploadEnded UploadEnded;
        /// <summary>
        /// 上传前移动图片事件
        /// </summary>
        event MovePhotoBeforeUploadHandler MovePhotoBeforeUpload;
        void StartUpload();
        int GetUploadTaskDeailsCount(Sp_uploadTaskDetail.UploadStateEnum uploadState);
        /// <summary>
        /// This overload has no filter; the other GetShops takes a list of shop ids to restrict the
        /// result.
        /// </summary>
        IList<Bean> GetShops();

        /// <summary>
        /// 获取店铺
        /// </summary>
        /// <param name="sysList">店铺id列表</param>
        /// <returns></returns>
        IList<Bean> GetShops(List<int> sysList);

        IList<Bean> GetUploadStates();
        IList<Sp_uploadTaskDetail> GetUploadResult(int shopId, Sp_uploadTaskDetail.UploadStateEnum uploadState, string searchName);
        void UpdateUploadMsg(int uploadTaskId, string uploadMsg);
        void Reupload();
        void Stop();
        bool InExc { get; }
        /// <summary>
        /// 根据商品ID列表查询商品
        /// </summary>
        /// <param name="itemIds"></param>
        /// <returns></returns>
        IList<Sp_item> GetSpItemListByIdList(string itemIds);
    }
}
