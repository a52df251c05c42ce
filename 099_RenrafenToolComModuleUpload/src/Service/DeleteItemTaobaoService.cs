/*
 * Deletes an item online through the Taobao API for one upload-task detail and reports the outcome
 * as an UploadMessage. The response is mapped by the inherited TaobaoService method, and
 * exceptions by the CommonBaseService one.
 */
using System;
using Renrafen.ApiClient;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Upload.IDao;
using Renrafen.Tool.ComModule.Upload.IService;
using Renrafen.Tool.ComModule.DbEntity;
using Top.Api.Response;

namespace Renrafen.Tool.ComModule.Upload.Service
{
    class DeleteItemTaobaoService : TaobaoService,IUploadBaseService
    {
        public IDeleteItemTaobaoDao _deleteItemTaobaoDao;

        public ISpItemDao _spItemDao;

        public DeleteItemTaobaoService(IDeleteItemTaobaoDao deleteItemTaobaoDao, ISpItemDao spItemDao)
        {
            _deleteItemTaobaoDao = deleteItemTaobaoDao;
            _spItemDao = spItemDao;
            // Only the item DAO is registered, so only it follows this service's ToolCode.
            RegisterDao(_spItemDao);
        }

        public UploadMessage Upload(Sp_uploadTaskDetail uploadTaskDetail)
        {
            // Rejects a null detail, or an entity id of zero or less, before any call is made.
            if (uploadTaskDetail == null || uploadTaskDetail.Uploadentityid <= 0)
            {
                return new UploadMessage(false, "参数错误");
            }

            ItemDeleteResponse response = null;
            try
            {
                Top.Api.Request.ItemDeleteRequest deleteItemInfoRequest =
                    new Top.Api.Request.ItemDeleteRequest();

                Sp_item spItem = _spItemDao.Get(uploadTaskDetail.Uploadentityid);
                if (spItem != null && !String.IsNullOrEmpty(spItem.Onlinekey))
                {
                    deleteItemInfoRequest.NumIid = DataConvert.ToLong(spItem.Onlinekey);
                }

                // For a NewItem_Taobao task, the task detail's online key replaces the stored
                // item's key. If neither supplies a key, the request is sent without NumIid.
                if (uploadTaskDetail.Uploadtype == (int)UploadTypeEnum.NewItem_Taobao)//新建上架
                {
                    deleteItemInfoRequest.NumIid = DataConvert.ToLong(uploadTaskDetail.OnlineKey);
                }

                response = _deleteItemTaobaoDao.DeleteItem(deleteItemInfoRequest, uploadTaskDetail.Shopid);

            }
            catch (Exception ex)
            {
                // Any exception while loading, converting or sending becomes a logged, failed
                // message.
                return GetUploadMessage(ex);
            }
            return GetUploadMessage(response);
        }

        public bool IfNeedAlertMovePhoto()
        {
            return false;
        }
    }
}
