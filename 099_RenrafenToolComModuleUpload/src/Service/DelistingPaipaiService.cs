/*
 * Takes a Paipai item off sale for one upload task. It loads the stored item row through the
 * registered item DAO and builds an item-state DTO from the shop's seller number and an item code.
 * The wrapped request then goes to the delisting DAO together with the task's shop id. The two
 * Upload overloads differ only in where the item code comes from. Exceptions thrown inside the try
 * block are turned into an UploadMessage by the inherited GetUploadMessage helper, which also
 * turns the response into the result.
 */
using System;
using Renrafen.CommonUtil;
using Renrafen.FastDBConn;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Upload.IDao;
using Renrafen.Tool.ComModule.Upload.IService;
using Renrafen.ToolBox.DbEntity;
using Open.Paipai.Request;
using Open.Paipai.Response;
using Open.Paipai.Util;
using BxtExtended.BIZ.BaseService;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace Renrafen.Tool.ComModule.Upload.Service
{
    internal class DelistingPaipaiService : PaipaiService, IUploadBaseService
    {
        public IDelistingPaipaiDao _delistingPaipaiDao = null;
        public ISpItemDao _spItemDao = null;
        public DelistingPaipaiService(IDelistingPaipaiDao delistingPaipaiDao, ISpItemDao spItemDao)
        {
            _delistingPaipaiDao = delistingPaipaiDao;
            _spItemDao = spItemDao;
            base.RegisterDao(_spItemDao);
        }



        public UploadMessage Upload(Sp_uploadTaskDetail uploadTaskDetail)
        {
            if (uploadTaskDetail == null || uploadTaskDetail.Uploadentityid <= 0)
            {
                return new UploadMessage(false, "参数错误");
            }
            UploadEditItemStateResponse response = null;
            // The shop is looked up before the try block, so a failure here is not converted into
            // an UploadMessage. Its Username is later parsed into the numeric seller number.
            var shopEntity = ShopData.GetShopById(uploadTaskDetail.Shopid);
            try
            {

                var item=_spItemDao.Get(uploadTaskDetail.Uploadentityid);
                EditItemStateDTO editItemState = new EditItemStateDTO();
                // If no item row exists, the DTO stays blank but the request is still built and
                // sent.
                if(item!=null)
                {
                    editItemState.SellerUin = DataConvert.ToLong(shopEntity.Username);
                    if (!string.IsNullOrEmpty(item.Onlinekey))
                    {
                        editItemState.ItemCode = item.Onlinekey;
                    }

                    // Upload type 6 replaces any key taken from the stored item with the task's
                    // own OnlineKey, even when that key is empty. For example, an item key of 1001
                    // and a task key of 2002 sends 2002.
                    if (uploadTaskDetail.Uploadtype == 6)
                    {
                        editItemState.ItemCode = uploadTaskDetail.OnlineKey;
                    }
                }
                UploadEditItemStateRequest request = new UploadEditItemStateRequest(editItemState);
                response = _delistingPaipaiDao.Delisting(request, uploadTaskDetail.Shopid);


            }
            catch (Exception ex)
            {
                return this.GetUploadMessage(ex);
            }
            return this.GetUploadMessage(response, shopEntity);
        }


        /// <summary>
        /// Same flow as the first overload, but the caller's itemCode is used as given, ignoring
        /// both the item's Onlinekey and the upload type. The stored item only decides whether the
        /// seller number and code are filled in at all.
        /// </summary>
        public UploadMessage Upload(Sp_uploadTaskDetail uploadTaskDetail,string itemCode)
        {
            if (uploadTaskDetail == null || uploadTaskDetail.Uploadentityid <= 0)
            {
                return new UploadMessage(false, "参数错误");
            }
            UploadEditItemStateResponse response = null;
            var shopEntity = ShopData.GetShopById(uploadTaskDetail.Shopid);
            try
            {

                var item = _spItemDao.Get(uploadTaskDetail.Uploadentityid);
                EditItemStateDTO editItemState = new EditItemStateDTO();
                if (item != null)
                {
                    editItemState.SellerUin = DataConvert.ToLong(shopEntity.Username);
                    editItemState.ItemCode = itemCode;
                   
                }
                UploadEditItemStateRequest request = new UploadEditItemStateRequest(editItemState);
                response = _delistingPaipaiDao.Delisting(request, uploadTaskDetail.Shopid);


            }
            catch (Exception ex)
            {
                return this.GetUploadMessage(ex);
            }
            return this.GetUploadMessage(response, shopEntity);
        }

        public bool IfNeedAlertMovePhoto()
        {
            return false;
        }
    }
}
