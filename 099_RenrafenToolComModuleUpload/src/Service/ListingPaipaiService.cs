/*
 * Puts a Paipai item back on sale for one upload task, mirroring DelistingPaipaiService. The
 * shop's Username becomes the seller number, the stored item's Onlinekey becomes the item code,
 * and the wrapped request goes to the listing DAO with the shop id. Unlike DelistingPaipaiService,
 * the request is built and sent only when the item row is found; otherwise the response stays
 * null.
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
using static Renrafen.ToolBox.Tool.ToolServer;

namespace Renrafen.Tool.ComModule.Upload.Service
{
    internal class ListingPaipaiService : PaipaiService, IUploadBaseService
    {
        public IListingPaipaiDao _paipaiListingDao = null;

        public ISpItemDao _spItemDao = null;

        public ListingPaipaiService(IListingPaipaiDao paipaiListingDao, ISpItemDao spItemDao)
        {
            _paipaiListingDao = paipaiListingDao;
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
            // Looked up outside the try block, so a failure here reaches the caller instead of
            // becoming an UploadMessage. The shop entity is also passed to GetUploadMessage
            // together with the response.
            var shopEntity = ShopData.GetShopById(uploadTaskDetail.Shopid);
            try
            {

                var item = _spItemDao.Get(uploadTaskDetail.Uploadentityid);
                EditItemStateDTO editItemState = new EditItemStateDTO();
                if (item != null)
                {
                    editItemState.SellerUin = DataConvert.ToLong(shopEntity.Username);
                    // An empty or null Onlinekey leaves ItemCode unset rather than sending an
                    // empty string.
                    if (!string.IsNullOrEmpty(item.Onlinekey))
                    {
                        editItemState.ItemCode = item.Onlinekey;
                    }
                    UploadEditItemStateRequest request = new UploadEditItemStateRequest(editItemState);
                    response = _paipaiListingDao.Listing(request, uploadTaskDetail.Shopid);


                }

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
