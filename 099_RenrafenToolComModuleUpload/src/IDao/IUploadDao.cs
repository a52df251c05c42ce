using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Upload.IDao
{
    interface IUploadDao:ICommonDaoBase
    {
        /// <summary>
        /// Reads one local item record by id for the upload flow.
        /// </summary>
        Sp_item GetItem(int id);
        /// <summary>
        /// Lists upload task details of one shop in one upload state, filtered by a search name.
        /// </summary>
        IList<Sp_uploadTaskDetail> GetUploadTaskDetails(int shopId, Sp_uploadTaskDetail.UploadStateEnum uploadState, string searchName);
        /// <summary>
        /// Counts upload task details in one state across all shops, since it takes no shopId.
        /// </summary>
        int GetUploadTaskDeailsCount(Sp_uploadTaskDetail.UploadStateEnum uploadState);
        /// <summary>
        /// Writes one upload task detail back, including its state.
        /// </summary>
        void UpdateUploadTaskDetail(Sp_uploadTaskDetail uploadTaskDetail);
        /// <summary>
        /// Stores a result message on the upload task with the given id.
        /// </summary>
        void UpdateUploadTaskMsg(int uploadTaskId, string uploadMsg);
        /// <summary>
        /// 根据商品状态查询商品上传详细信息列表
        /// </summary>
        /// <param name="uploadState">商品状态</param>
        /// <param name="searchName">搜索名称</param>
        /// <returns></returns>
        IList<Sp_uploadTaskDetail> GetAllUploadTaskDetails(Sp_uploadTaskDetail.UploadStateEnum uploadState, string searchName);

        /// <summary>
        /// 根据商品状态和商品上传信息类型查询商品上传详细信息列表
        /// </summary>
        /// <param name="uploadState">商品状态</param>
        /// <param name="uploadType">商品上传类型[1:新建商品 2：更新 3：图片移动]</param>
        /// <param name="searchName">搜索名称</param>
        /// <returns></returns>
        IList<Sp_uploadTaskDetail> GetUploadTaskDetails(Sp_uploadTaskDetail.UploadStateEnum uploadState, int uploadType, string searchName);

        /// <summary>
        /// 重新开始上传任务
        /// </summary>
        void RestartTask();

        /// <summary>
        /// 根据商品ID列表查询商品
        /// </summary>
        /// <param name="itemIds"></param>
        /// <returns></returns>
        IList<Sp_item> GetSpItemListByIdList(string itemIds);
        /// <summary>
        /// 根据商品ID列表查询商品
        /// </summary>
        /// <param name="itemIds">商品ID列表,比如：1,2,3,4</param>
        /// <param name="fileds">字段列表</param>
        /// <returns></returns>
        IList<Sp_item> GetSpItemListByIdList(string itemIds, string[] fileds);
    }
}
