using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Upload.ViewEntity;
using Top.Api.Domain;

namespace Renrafen.Tool.ComModule.Upload.IService
{
    using Item = Top.Api.Domain.Item;
    /// <summary>
    /// Service for one-click upload: it queues items as upload task details, publishes them to
    /// Taobao and pages through the shop's online and in-warehouse goods.
    /// </summary>
    public interface INewUploadResultService:ICommonServiceBase
    {
        /// <summary>
        /// 获取所有商品上传详细信息列表
        /// </summary>
        /// <param name="serchName"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        IList<Sp_uploadTaskDetail> GetAllUploadTaskDetailList(string serchName, int state);
        /// <summary>
        /// 获取所有商品上传详细信息列表
        /// </summary>
        /// <returns></returns>
        IList<Sp_uploadTaskDetail> GetAllUploadTaskDetailList();
        /// <summary>
        /// 获取所有商品上传详细信息列表
        /// </summary>
        /// <returns></returns>
        IList<NewUploadSpItem> GetSpItemList();
        /// <summary>
        /// Insert Upload Info
        /// </summary>
        /// <param name="uploadTaskDetailList"></param>
        /// <returns></returns>
        void InsertUploadTaskDetail(IList<NewUploadTaskDetail> uploadTaskDetailList);
        /// <summary>
        /// 获取上传任务详细列表
        /// </summary>
        /// <returns></returns>
        IList<NewUploadTaskDetail> GetUploadTaskDetailList();
        /// <summary>
        /// 获取上传任务详细列表
        /// </summary>
        /// <returns></returns>
        IList<NewUploadTaskDetail> GetUploadTaskDetailList(List<int> itemIdList);
        /// <summary>
        /// 通过商品Id 获取商品信息
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        NewUploadSpItem GetSpItemById(int itemId);

        /// <summary>
        /// These four reads gather the pictures, sale properties, description and category of one
        /// item.
        /// </summary>
        IList<Sp_pictures> GetSpPictruesList(int itemId);
        IList<Sp_sellProperty> GetSpSellProList(int itemId);
        Sp_itemContent GetSpItemContent(int itemId);
        Sp_sysSort GetSpSysSort(int itemId);
        /// <summary>
        /// Update  CuploadState
        /// </summary>
        /// <param name="spUploadDetail"></param>
        void UpdateSpUploadDetail(Sp_uploadTaskDetail spUploadDetail);
        /// <summary>
        /// ADD Item  
        /// </summary>
        /// <returns></returns>
        bool AddItem(UploadDetaiInfo uploadDetailInfo,out string msg,out string newItemId ,out bool isFxgj);
        /// <summary>
        /// update UPloadTaskDetail
        /// </summary>
        void UpdateUploadTaskDetail(NewUploadTaskDetail NewUploadTaskDetail);
        /// <summary>
        /// 获取上传任务详细列表(Sp_uploadTaskDetail)
        /// </summary>
        /// <returns></returns>
        IList<Sp_uploadTaskDetail> GetSpUploadTaskDetailList(IList<int> itemIdList);
        /// <summary>
        /// 获取图片移动任务列表
        /// </summary>
        /// <returns></returns>
        IList<NewUploadTaskDetail> GetMoveTaskDetailList();
        /// <summary>
        /// 获取图片移动任务列表：按商品各ID
        /// </summary>
        /// <returns></returns>
        IList<NewUploadTaskDetail> GetMoveTaskDetailList(List<int> itemIdList);
        /// <summary>
        /// Sp_Item表 通过商品ID 获取商品信息
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        NewUploadSpItem GetOneKeyUploadSpItemById(int itemId);
        /// <summary>
        /// 清空上传记录
        /// </summary>
        void DeleteUpload();
        /// <summary>
        /// 删除商品
        /// </summary>
        /// <param name="onlineKey"></param>
        /// <param name="NewUploadTaskDetail"></param>
        void DeleteItem(string onlineKey, UploadDetaiInfo NewUploadTaskDetail);
        /// <summary>
        /// 获取在线商品列表
        /// </summary>
        /// <param name="shopId">店铺Id</param>
        /// <param name="pageNo">页号</param>
        /// <param name="totalCount">总记录数量</param>
        /// <returns></returns>
        List<Item> GetOnsaleItem(int shopId, int pageNo, out long totalCount);
        /// <summary>
        /// 获取仓库中商品列表
        /// </summary>
        /// <param name="shopId">店铺Id</param>
        /// <param name="pageNo">页号</param>
        /// <param name="totalCount">总记录数量</param>
        /// <returns></returns>
        List<Item> GetInventoryItem(int shopId, int pageNo, out long totalCount);

        /// <summary>
        /// 是否停止上传
        /// </summary>
        bool IsStop { get; set; }
    }
}
