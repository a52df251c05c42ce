using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Top.Api.Request;
using Top.Api.Response;

namespace Renrafen.Tool.ComModule.Upload.IDao
{
    interface INewUploadResultDao : ICommonDaoBase
    {
        /// <summary>
        /// The items waiting for the one-click upload (the current user's transfer targets).
        /// </summary>
        IList<NewUploadSpItem> GetSpItemList();
        /// <summary>
        /// Queues upload task details.
        /// </summary>
        void InsertUploadTaskDetail(IList<NewUploadTaskDetail> uploadTaskDetailList);
        /// <summary>
        /// The current user's Taobao upload task details.
        /// </summary>
        IList<NewUploadTaskDetail> GetUploadTaskDetailList();
        /// <summary>
        /// The current user's Taobao upload task details of the given items.
        /// </summary>
        IList<NewUploadTaskDetail> GetUploadTaskDetailList(List<int> itemIdList);
        NewUploadSpItem GetSpItemById(int itemId);
        NewUploadSpItem GetOneKeyUploadSpItemById(int itemId);
        /// <summary>
        /// These four reads gather the pictures, sale properties, description and category of one
        /// item.
        /// </summary>
        IList<Sp_pictures> GetSpPictruesList(int itemId);
        IList<Sp_sellProperty> GetSpSellProList(int itemId);
        Sp_itemContent GetSpItemContent(int itemId);
        Sp_sysSort GetSpSysSort(int itemId);
        /// <summary>
        /// Saves one task detail by its key.
        /// </summary>
        void UpdateUploadTaskDetail(NewUploadTaskDetail NewUploadTaskDetail);
        void UpdateSpUploadDetail(Sp_uploadTaskDetail spUploadDetail);
        /// <summary>
        /// The result rows, filtered by name and state (RenrafenCommonTable.UploadState.UNKNOWN: any).
        /// </summary>
        IList<Sp_uploadTaskDetail> GetAllUploadTaskDetailList(string serchName, int state);
        IList<Sp_uploadTaskDetail> GetAllUploadTaskDetailList();
        IList<Sp_uploadTaskDetail> GetSpUploadTaskDetailList(IList<int> itemIdList);
        /// <summary>
        /// The task details whose pictures are still to be moved.
        /// </summary>
        IList<NewUploadTaskDetail> GetMoveTaskDetailList();
        IList<NewUploadTaskDetail> GetMoveTaskDetailList(List<int> itemIdList);
        /// <summary>
        /// Deletes every upload task of the current user.
        /// </summary>
        void DeleteUpload();
        /// <summary>
        /// Saves the item (its online key after an upload).
        /// </summary>
        void UpdateItem(NewUploadSpItem spItem);
        /// <summary>
        /// The transfer record whose target is the item.
        /// </summary>
        Sp_transferRecord GetTransferRecord(int targetItemId);
        /// <summary>
        /// Writes a history row for the record's source item.
        /// </summary>
        void InsertHistoryDataByTransfer(Sp_transferRecord transferRecord);
        ItemDeleteResponse DeleteItem(ItemDeleteRequest request, int shopId);
        ItemsOnsaleGetResponse GetOnsaleItem(ItemsOnsaleGetRequest request, int shopId);
        ItemsInventoryGetResponse GetInventoryItem(ItemsInventoryGetRequest request, int shopId);
    }
}
