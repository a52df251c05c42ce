/*
 * Declares the upload service. It reads a converted item with its pictures, sell properties,
 * content and category, and records one UploadTaskDetail per item. It uploads each item either as
 * a new one or over an existing one, returning success as a bool and the reason through msg.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.QuaveZa.DbEntity;
using Renrafen.Tool.QuaveZa.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.QuaveZa.IService
{
    /// <summary>
    /// 上传到有赞的服务接口
    /// </summary>
    public interface IQuaveZaUploadResultService : IServiceBase
    {
        IList<Sp_item> GetSpItemList();

        void InsertUploadTaskDetail(IList<UploadTaskDetail> uploadTaskDetailList);

        IList<UploadTaskDetail> GetUploadTaskDetailList();

        Sp_item GetSpItemById(int itemId);

        IList<Sp_pictures> GetSpPictruesList(int itemId);

        IList<Sp_sellProperty> GetSpSellProList(int itemId);

        /// <summary>
        /// 新增上传；newItemId为有赞商品别名，isFxgj为是否建立了分销关系
        /// </summary>
        bool AddItem(UploadDetaiInfo uploadDetailInfo, out string msg, out string newItemId, out bool isFxgj);

        /// <summary>
        /// 覆盖上传；chkItemIdAndShopId为“有赞商品编号;…;别名”
        /// </summary>
        bool UpdateItem(UploadDetaiInfo uploadDetailInfo, out string msg, out string newItemId, string chkItemIdAndShopId);

        void UpdateUploadTaskDetail(UploadTaskDetail uploadTaskDetail);

        /// <summary>
        /// Narrows the task details by a search name and a state; the overload without arguments
        /// returns them all.
        /// </summary>
        IList<UploadTaskDetail> GetAllUploadTaskDetailList(string serchName, int state);

        IList<UploadTaskDetail> GetAllUploadTaskDetailList();

        IList<UploadTaskDetail> GetMoveTaskDetailList();

        /// <summary>
        /// Limits the picture-move task details to the listed item ids.
        /// </summary>
        IList<UploadTaskDetail> GetMoveTaskDetailList(List<int> itemIdList);

        Sp_itemContent GetSpItemContent(int itemId);

        Sp_sysSort GetSpSysSort(int itemId);
    }
}
