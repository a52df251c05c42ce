/*
 * Exposes the upload-result DAO to callers: most methods hand their arguments unchanged to the
 * injected DAO and return what it gives back. AddItem is the one multi-step path. It builds an
 * in-memory upload task for one item and passes it to the Taobao new-item upload service, which it
 * looks up by name. After a successful upload it writes the returned online key back onto the
 * item's row, then records transfer history and reports whether the source item came from the
 * distribution platform. GetOnsaleItem and GetInventoryItem each fetch one fixed-size page of a
 * shop's items through the DAO, requesting a fixed set of fields, and return an empty list when
 * the call fails.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Upload.IDao;
using Renrafen.Tool.ComModule.Upload.IService;
using Renrafen.Tool.ComModule.Upload.ViewEntity;
using Top.Api.Request;
using Top.Api.Response;

namespace Renrafen.Tool.ComModule.Upload.Service
{
    using Item = Top.Api.Domain.Item;

    /// <summary>
    /// 一键上传结果Service（淘宝）: the queued upload task details of the current user, the
    /// upload of one item to Taobao and the shop's online and in-store item lists.
    /// </summary>
    class NewUploadResultService : CommonBaseService, INewUploadResultService
    {
        /// <summary>
        /// 每页商品数
        /// </summary>
        private const int PageSize = 40;

        /// <summary>
        /// Every method delegates to this one DAO instance, which is set once in the constructor.
        /// </summary>
        private INewUploadResultDao _newUploadResultDao;

        public NewUploadResultService(INewUploadResultDao newUploadResultDao)
        {
            _newUploadResultDao = newUploadResultDao;
            // The same DAO instance is also registered with the CommonBaseService base, besides
            // being kept in the field.
            RegisterDao(_newUploadResultDao);
        }

        /// <summary>
        /// 是否停止上传
        /// </summary>
        public bool IsStop { get; set; }

        /// <summary>
        /// The search name and state are passed on unchanged; the DAO does all of the matching.
        /// </summary>
        public IList<Sp_uploadTaskDetail> GetAllUploadTaskDetailList(string serchName, int state)
        {
            return _newUploadResultDao.GetAllUploadTaskDetailList(serchName, state);
        }

        public IList<Sp_uploadTaskDetail> GetAllUploadTaskDetailList()
        {
            return _newUploadResultDao.GetAllUploadTaskDetailList();
        }

        public IList<NewUploadSpItem> GetSpItemList()
        {
            return _newUploadResultDao.GetSpItemList();
        }

        public void InsertUploadTaskDetail(IList<NewUploadTaskDetail> uploadTaskDetailList)
        {
            _newUploadResultDao.InsertUploadTaskDetail(uploadTaskDetailList);
        }

        public IList<NewUploadTaskDetail> GetUploadTaskDetailList()
        {
            return _newUploadResultDao.GetUploadTaskDetailList();
        }

        /// <summary>
        /// Overload limited to the given item ids; the list goes to the DAO as is.
        /// </summary>
        public IList<NewUploadTaskDetail> GetUploadTaskDetailList(List<int> itemIdList)
        {
            return _newUploadResultDao.GetUploadTaskDetailList(itemIdList);
        }

        public NewUploadSpItem GetSpItemById(int itemId)
        {
            return _newUploadResultDao.GetSpItemById(itemId);
        }

        public IList<Sp_pictures> GetSpPictruesList(int itemId)
        {
            return _newUploadResultDao.GetSpPictruesList(itemId);
        }

        public IList<Sp_sellProperty> GetSpSellProList(int itemId)
        {
            return _newUploadResultDao.GetSpSellProList(itemId);
        }

        public Sp_itemContent GetSpItemContent(int itemId)
        {
            return _newUploadResultDao.GetSpItemContent(itemId);
        }

        public Sp_sysSort GetSpSysSort(int itemId)
        {
            return _newUploadResultDao.GetSpSysSort(itemId);
        }

        public void UpdateSpUploadDetail(Sp_uploadTaskDetail spUploadDetail)
        {
            _newUploadResultDao.UpdateSpUploadDetail(spUploadDetail);
        }

        /// <summary>
        /// Publishes one item to its Taobao shop through the Taobao new-item upload service (the
        /// item, its pictures, sale properties and description are read from the tool's database by
        /// the item id). On success the item keeps the new online key and a history row is written
        /// for the item it was transferred from; isFxgj tells whether that source item came from
        /// the distribution platform (分销, sysId 7).
        /// </summary>
        public bool AddItem(UploadDetaiInfo uploadDetailInfo, out string msg, out string newItemId, out bool isFxgj)
        {
            msg = string.Empty;
            newItemId = string.Empty;
            isFxgj = false;
            // A missing info object or a missing item fails at once with a message, before any
            // upload or database call.
            if (uploadDetailInfo == null || uploadDetailInfo.SpItem == null)
            {
                msg = "商品不存在";
                return false;
            }
            NewUploadSpItem spItem = uploadDetailInfo.SpItem;
            try
            {
                // The task detail is built from the item's own fields and passed to the upload
                // service; this method does not store it itself.
                Sp_uploadTaskDetail uploadTaskDetail = new Sp_uploadTaskDetail();
                uploadTaskDetail.Uploadentityid = spItem.Id;
                uploadTaskDetail.Uploadentityname = spItem.Name;
                uploadTaskDetail.Shopid = spItem.Shopid;
                uploadTaskDetail.Sysid = spItem.Sysid;
                uploadTaskDetail.Uploadtype = (int)UploadTypeEnum.NewItem_Taobao;

                // The implementation is resolved by the enum member's name, so it must be
                // registered under NewItem_Taobao.ToString(). ToolCode is copied onto it before
                // Upload runs.
                IUploadBaseService uploadService = ObjectGetter.GetServiceByName<IUploadBaseService>(UploadTypeEnum.NewItem_Taobao.ToString());
                uploadService.ToolCode = this.ToolCode;
                UploadMessage uploadMessage = uploadService.Upload(uploadTaskDetail);
                // A null result counts as a failure with a generic message; otherwise the
                // service's own ErrorMessage is returned.
                if (uploadMessage == null || !uploadMessage.IsOk)
                {
                    msg = uploadMessage == null ? "上传失败" : uploadMessage.ErrorMessage;
                    return false;
                }
                // newItemId is set as soon as the upload succeeds. If a later step throws, the
                // method returns false but newItemId keeps this value.
                newItemId = uploadMessage.OnlineKey;

                // The item row is read again and the online key is written onto that copy. The
                // write is skipped when the row is gone or the returned key is empty.
                NewUploadSpItem uploadedItem = _newUploadResultDao.GetSpItemById(spItem.Id);
                if (uploadedItem != null && !string.IsNullOrEmpty(newItemId))
                {
                    uploadedItem.Onlinekey = newItemId;
                    _newUploadResultDao.UpdateItem(uploadedItem);
                }

                //保存历史上新信息
                Sp_transferRecord transferRecord = _newUploadResultDao.GetTransferRecord(spItem.Id);
                _newUploadResultDao.InsertHistoryDataByTransfer(transferRecord);
                // Only a record with a positive Sourceitemid is followed. For example, a
                // Sourceitemid of 0, or a source item whose Sysid is 3, leaves isFxgj false.
                if (transferRecord != null && transferRecord.Sourceitemid > 0)
                {
                    NewUploadSpItem sourceItem = _newUploadResultDao.GetSpItemById(transferRecord.Sourceitemid);
                    isFxgj = sourceItem != null && sourceItem.Sysid == 7;
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any exception, including one from the database steps after a successful upload,
                // becomes a false result whose message comes from GetUploadMessage.
                msg = GetUploadMessage(ex).ErrorMessage;
                return false;
            }
        }

        public void UpdateUploadTaskDetail(NewUploadTaskDetail NewUploadTaskDetail)
        {
            _newUploadResultDao.UpdateUploadTaskDetail(NewUploadTaskDetail);
        }

        public IList<Sp_uploadTaskDetail> GetSpUploadTaskDetailList(IList<int> itemIdList)
        {
            return _newUploadResultDao.GetSpUploadTaskDetailList(itemIdList);
        }

        public IList<NewUploadTaskDetail> GetMoveTaskDetailList()
        {
            return _newUploadResultDao.GetMoveTaskDetailList();
        }

        public IList<NewUploadTaskDetail> GetMoveTaskDetailList(List<int> itemIdList)
        {
            return _newUploadResultDao.GetMoveTaskDetailList(itemIdList);
        }

        public NewUploadSpItem GetOneKeyUploadSpItemById(int itemId)
        {
            return _newUploadResultDao.GetOneKeyUploadSpItemById(itemId);
        }

        public void DeleteUpload()
        {
            _newUploadResultDao.DeleteUpload();
        }

        /// <summary>
        /// Deletes the online item (num_iid onlineKey) from the item's Taobao shop.
        /// </summary>
        public void DeleteItem(string onlineKey, UploadDetaiInfo NewUploadTaskDetail)
        {
            // A key that converts to zero or less, or missing task info or a missing item, returns
            // silently without sending a request.
            long numIid = DataConvert.ToLong(onlineKey);
            if (numIid <= 0 || NewUploadTaskDetail == null || NewUploadTaskDetail.SpItem == null)
            {
                return;
            }
            ItemDeleteRequest request = new ItemDeleteRequest();
            request.NumIid = numIid;
            ItemDeleteResponse response = _newUploadResultDao.DeleteItem(request, NewUploadTaskDetail.SpItem.Shopid);
            // A failed delete is only logged and nothing is thrown, so the caller cannot tell it
            // failed.
            if (response == null || response.IsError)
            {
                Log.WriteLog("删除淘宝商品" + onlineKey + "失败：" + (response == null ? string.Empty : response.ErrMsg));
            }
        }

        /// <summary>
        /// One page (PageSize items) of the shop's items for sale.
        /// </summary>
        public List<Item> GetOnsaleItem(int shopId, int pageNo, out long totalCount)
        {
            // Only these six fields are requested, so other Item properties stay unset. On an
            // error or a missing Items list, the caller gets an empty list and totalCount 0.
            totalCount = 0;
            ItemsOnsaleGetRequest request = new ItemsOnsaleGetRequest();
            request.Fields = "num_iid,title,price,num,pic_url,outer_id";
            request.PageNo = pageNo;
            request.PageSize = PageSize;
            ItemsOnsaleGetResponse response = _newUploadResultDao.GetOnsaleItem(request, shopId);
            if (response == null || response.IsError || response.Items == null)
            {
                return new List<Item>();
            }
            // TotalResults counts every page. With PageSize 40, 95 results means pages 1 to 3, and
            // page 3 holds 15 items.
            totalCount = response.TotalResults;
            return response.Items;
        }

        /// <summary>
        /// One page (PageSize items) of the shop's items in store.
        /// </summary>
        public List<Item> GetInventoryItem(int shopId, int pageNo, out long totalCount)
        {
            // Same request shape and failure handling as GetOnsaleItem, but against the shop's
            // in-store items.
            totalCount = 0;
            ItemsInventoryGetRequest request = new ItemsInventoryGetRequest();
            request.Fields = "num_iid,title,price,num,pic_url,outer_id";
            request.PageNo = pageNo;
            request.PageSize = PageSize;
            ItemsInventoryGetResponse response = _newUploadResultDao.GetInventoryItem(request, shopId);
            if (response == null || response.IsError || response.Items == null)
            {
                return new List<Item>();
            }
            totalCount = response.TotalResults;
            return response.Items;
        }
    }
}
